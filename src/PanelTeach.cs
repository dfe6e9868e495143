/*
 * SetFreeTeach shows or hides the finger; only a show moves it to target.position plus offset, so
 * hiding never reads target.
 */
using UnityEngine;

//引导手指
public class PanelTeach : MonoBehaviour
{
    public static PanelTeach self;

    public GameObject finger;

    void Awake()
    {
        self = this;
    }

    public void SetFreeTeach(Transform target, Vector3 offset, bool show, TeachFingerDic fingerDic)
    {
        finger.SetActive(show);
        if (show) finger.transform.position = target.position + offset;
    }
}

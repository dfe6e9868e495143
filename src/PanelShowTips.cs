/*
 * Hides every direct child of this object; PanelPlaneUpdate calls it on closing.
 */
using UnityEngine;

public class PanelShowTips : MonoBehaviour
{
    public void HideAll()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}

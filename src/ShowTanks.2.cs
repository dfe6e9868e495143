/*
 * Shows one tank model at a time, cloning each prefab into its slot only on first request and
 * keeping the clone for reuse.
 */
using UnityEngine;

public class ShowTanks : MonoBehaviour
{
    /// <summary>
    /// Sized by Data.MaxPlayer; null entries are tanks not yet cloned.
    /// </summary>
    Transform[] tanks = new Transform[Data.MaxPlayer];
    public Transform[] uiTanks;

    public Transform[] tanksItem;

    void Awake()
    {
        ShowRole(Data.self.curPlayerI);

    }

    void ShowRole(int playerI)
    {
        if (tanks[playerI] == null)
        {
            tanks[playerI] = Instantiate(Data.self.UiRole_Tank[playerI]);
            tanks[playerI].SetParent(tanksItem[playerI], false);
        }
    }

    public void showTanks(int roleI)
    {
        // Hides every uiTanks entry, then shows the requested one and clones it if needed.
        hideTanks();
        uiTanks[roleI].gameObject.SetActive(true);
        ShowRole(roleI);
        tanks[roleI].GetComponent<UiRole>().ShowTransformCarToRobot();//兼容临时设定
    }
    void hideTanks()
    {
        for (int i = 0; i < uiTanks.Length; i++)
        {
            uiTanks[i].gameObject.SetActive(false);
        }
    }
}

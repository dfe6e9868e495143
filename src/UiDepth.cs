/*
 * SetPanelDepthOrder moves a panel to the last sibling, drawn on top, and records it; removal
 * drops the newest record, whichever panel closes.
 */
using System.Collections.Generic;
using UnityEngine;

//界面层级：后打开的在最上面
public class UiDepth : MonoBehaviour
{
    public static UiDepth self;

    List<GameObject> panels = new List<GameObject>();

    void Awake()
    {
        self = this;
    }

    public void SetPanelDepthOrder(GameObject panel)
    {
        panel.transform.SetAsLastSibling();
        panels.Add(panel);
    }

    public void RemovePanelDepthOrder()
    {
        panels.RemoveAt(panels.Count - 1);
    }
}

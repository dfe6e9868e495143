/*
 * Central UI access through self: GetPanel finds a panel by name among uiCanvas's direct children,
 * and Start opens the main menu. Escape runs the newest PanelAction, which panels push in OnEnable
 * and pop in OnDisable.
 */
using System.Collections.Generic;
using UnityEngine;

public class UiMgr : MonoBehaviour
{
    public static UiMgr self;

    public GameObject uiCanvas;
    public PanelShowTips panelShowTips;

    //返回键：执行最上层界面的返回
    public List<System.Action> PanelAction = new List<System.Action>();

    void Awake()
    {
        self = this;
    }

    void Start()
    {
        PanelMainMenu.OpenPanel();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && PanelAction.Count > 0)
        {
            PanelAction[PanelAction.Count - 1]();
        }
    }

    public Transform GetPanel(string panelName)
    {
        return uiCanvas.transform.Find(panelName);
    }

    //选好角色，去选关
    public void loadGameData()
    {
        PanelSelectChapter.OpenPanel();
    }
}

/*
 * Win screen: OpenPanel finds the panel under the UI canvas once, caches it in self and calls
 * openPanel. openPanel shows the settle targets and stars and, outside endless mode, passes the
 * selected chapter index to GameDataSave.SetPassChapterI. Endless mode is detected only by
 * EndLessModeMgr.Instance being set. The back button plays the back sound before BtnBack, while
 * the Escape handler pushed in OnEnable calls BtnBack directly. Either way, BtnBack clears endless
 * mode and opens chapter selection.
 */
using UnityEngine;

//胜利结算界面
public class PanelGameSuccess : MonoBehaviour
{
    public const string panelName = "PanelGameSuccess";

    public static PanelGameSuccess self;

    public SettleTarget settleTarget;
    public SettleStars settleStars;
    public GameObject btnBackObj;

    public static void OpenPanel()
    {
        if (self == null)
        {
            Transform transform = UiMgr.self.GetPanel(panelName);
            if (transform)
            {
                self = transform.GetComponent<PanelGameSuccess>();
            }
        }
        self.openPanel();
    }

    void Awake()
    {
        EventTriggerListener.Get(btnBackObj).onClick = OnButtonClick;
    }
    void OnEnable()
    {
        UiDepth.self.SetPanelDepthOrder(gameObject);
        UiMgr.self.PanelAction.Add(() =>
        {
            BtnBack();
        });
    }
    void OnDisable()
    {
        UiDepth.self.RemovePanelDepthOrder();
        if (UiMgr.self.PanelAction.Count >= 1)
        {
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }
    }

    void openPanel()
    {
        gameObject.SetActive(true);

        bool endLess = EndLessModeMgr.Instance != null;
        settleTarget.showSettleTarget(true, endLess);
        //无尽模式没有时间条件，跑完即三星
        settleStars.showStars(endLess ? 3 : settleTarget.getSettleTarget(true));
        if (!endLess)
        {
            GameDataSave.SetPassChapterI(Data.self.selectChapterI);
        }
    }

    void OnButtonClick(GameObject go)
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        BtnBack();
    }

    public void BtnBack()
    {
        gameObject.SetActive(false);
        EndLessModeMgr.Instance = null; //离开结算，无尽模式结束
        PanelSelectChapter.OpenPanel();
    }
}

/*
 * Plays a one-time two-part intro animation, then fills a loading bar and loads the "UIScene"
 * scene asynchronously. Start picks the entry state from a PlayerPrefs flag, and Update runs the
 * LoadAni state machine each frame, stepping loadState from 0 to 4. In the last state the bar
 * advances 0.01 per frame, and near the end LoadGame starts the scene load. The object survives
 * the scene change through DontDestroyOnLoad and deactivates itself once the load completes, while
 * a particle follows the bar's fill along x.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Init : MonoBehaviour {

	public Transform animation1TF;
	public Transform animation2TF;
	public Transform progress;
	public Animator animation1;
	public Animator animation2;
	public AnimatorStateInfo curAnimatorState;
	public Transform btnBack;
	public Image progaressIma;
	public Text ProgressText;
	public Transform particle_load;
	public Transform particle_end;
	public Transform progressparticle;
	public bool ShowAniAgain;
	
	/// <summary>
	/// Stage of LoadAni: 0 shows the first animation, 1 waits for it, 2 waits for the second, 3
	/// switches to the progress view, 4 fills the bar.
	/// </summary>
	int loadState = 0;
	
	#region 开场动画
	
	
	bool beShowAnimation;
	
	void Start()
	{
		// Kept alive so LoadGame can finish and hide this object after "UIScene" replaces the
		// current scene.
		DontDestroyOnLoad(gameObject);
		
		// The flag is "1" once the intro has played; ShowAniAgain forces it to play anyway.
		beShowAnimation = PlayerPrefs.GetString("beShowAnimation") == "1";
		if (!beShowAnimation || ShowAniAgain)
		{
			animation1TF.gameObject.SetActive(true);
			animation2TF.gameObject.SetActive(false);
			progress.gameObject.SetActive(false);
			beShowAnimation = true;
			PlayerPrefs.SetString("beShowAnimation", beShowAnimation ? "1" : "0");
			loadState = 0;
		}else
		{
			animation1TF.gameObject.SetActive(false);
			animation2TF.gameObject.SetActive(false);
			progress.gameObject.SetActive(true);
			
			loadState = 3;
		}


        initPoint = new Vector3(particle_load.position.x, particle_load.position.y, particle_load.position.z);
        // Offset from the bar's start marker to its end marker; updateParticleLoad scales its x by
        // the fill.
        disPoint = particle_end.position - particle_load.position;


        SoundEffectMgr.self.SetPlayBgAC(SoundEffectMgr.self.M_BG_Menu);


		progaressIma.fillAmount = DisplayProgress;
		ProgressText.text = ((int)(progaressIma.fillAmount*100)).ToString()+"%";
    }
	
	void Update()
	{
		LoadAni();
		
	}
	
	void LoadAni()
	{
		switch (loadState)
		{
			case 0:{
					animation1TF.gameObject.SetActive(true);
					animation2TF.gameObject.SetActive(false);
					progress.gameObject.SetActive(false);
					loadState = 1;
				 }
				 break;
			case 1:
				 curAnimatorState = animation1.GetCurrentAnimatorStateInfo(0);
				 // normalizedTime reaches 1 once the current state has played through one time.
				 if (curAnimatorState.normalizedTime >= 1)
				 {
					loadState = 2;
					animation1TF.gameObject.SetActive(false);
					animation2TF.gameObject.SetActive(true);
					progress.gameObject.SetActive(false);
				 }
				 break;
			case 2:
				 curAnimatorState = animation2.GetCurrentAnimatorStateInfo(0);
				 if(curAnimatorState.normalizedTime >= 1)
				 {
				 	loadState = 3;
					animation1TF.gameObject.SetActive(false);
					animation2TF.gameObject.SetActive(false);
					progress.gameObject.SetActive(true);
				 }
				 break;
			case 3:
				 animation1TF.gameObject.SetActive(false);
				 animation2TF.gameObject.SetActive(false);
				 progress.gameObject.SetActive(true);

                // BtnBack also lands here, so hiding the button stops further jumps back to this
                // state.
                btnBack.gameObject.SetActive(false);

                loadState = 4;
				 break;
			case 4:		//加载界面逐步显示
                // Starting from 0.05 at 0.01 per frame, the bar takes about ninety frames to pass
                // 0.97. The next frame starts LoadGame and moves the bar one more step. After that
                // no branch adds to it, so it holds near 99% until the scene is loaded.
                if (DisplayProgress <= 0.97f)
                {
                    DisplayProgress += 0.01f;
                }
                else if(DisplayProgress <= 0.98f)
                {
                    StartCoroutine(LoadGame());
                    DisplayProgress += 0.01f;
                }
                else if(DisplayProgress <= 0.99f && SceneAsyncOperation != null && !SceneAsyncOperation.isDone)
                {

                }
                
                progaressIma.fillAmount = DisplayProgress;
				// The cast truncates, so a fill of 0.984 shows "98%".
				ProgressText.text = ((int)(progaressIma.fillAmount*100)).ToString()+"%";
				break;
			default:
				break;
		}
		
		updateParticleLoad();

    }

    private AsyncOperation SceneAsyncOperation;

    IEnumerator LoadGame()
    {         
        SceneAsyncOperation = Application.LoadLevelAsync("UIScene");
        yield return SceneAsyncOperation;
        gameObject.SetActive(false);
    }
	
	#endregion
	
	#region 异步数据加载
	
	float DisplayProgress = 0.05f;

    IEnumerator InitGame()
    {
        float DisplayProgress = 0;
        float ToProgress = 0;

        yield return new WaitForEndOfFrame();
        
        SceneAsyncOperation = Application.LoadLevelAsync("UIScene");
        
        while (SceneAsyncOperation.isDone)
        {
            ToProgress = SceneAsyncOperation.progress;
            while (DisplayProgress < ToProgress)
            {
                DisplayProgress += 0.01f;
                progaressIma.fillAmount = DisplayProgress;
                ProgressText.text = ((int)(progaressIma.fillAmount * 100)).ToString() + "%";
                yield return null;
            }
        }

        ToProgress = 1;
        while (DisplayProgress < ToProgress)
        {
            DisplayProgress += 0.01f;
            progaressIma.fillAmount = DisplayProgress;
            ProgressText.text = ((int)(progaressIma.fillAmount * 100)).ToString() + "%";
            yield return null;
        }

        gameObject.SetActive(false);

        yield return null;
    }

    #endregion


    public void BtnBack()
	{
        // Skips the intro by jumping straight to the progress view.
        loadState = 3;
    }


    Vector3 disPoint;
    Vector3 initPoint;

    void updateParticleLoad()
    {
        // Example: a start x of 0, an end x of 10 and a fill of 0.5 put the particle at x 5; y and
        // z stay where they are.
        progressparticle.position = new Vector3(
                initPoint.x + disPoint.x * progaressIma.fillAmount,
                progressparticle.position.y, progressparticle.position.z);
    }


}

using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SettleTarget : MonoBehaviour {
	public Transform[] targetList;
	public Text[] targetTexts;
	public Transform[] targetGet;
	private Color noColor;
	private Color getColor;
	private ChapterMgr.ChapterContrl chapterContrl;
	private void Awake(){
		// The colours are copied from the first two texts as set in the scene: the first gives the
		// unmet colour, the second the met colour. The three-argument Color constructor sets alpha
		// to 1.
		noColor = new Color(targetTexts[0].color.r,targetTexts[0].color.g,targetTexts[0].color.b);
		getColor = new Color(targetTexts[1].color.r,targetTexts[1].color.g,targetTexts[1].color.b);	
	}

	public void showSettleTarget(bool success,bool endLess){
		hideTransform();
		
		if(endLess){
			ShowEndLess();
		}else {
			ShowNomalLevel(success);
		}
		
		StartCoroutine(showAni());
	}

	private void ShowNomalLevel(bool success){
		
		chapterContrl = ChapterMgr.self.chaptersCtrl[Data.self.selectChapterI];
		targetTexts[0].text = "1.";
		// Line one is coloured as met even on failure; only its tick marker depends on success.
		targetTexts[0].color = getColor;
		
		switch(chapterContrl.chapterType){
		
		case ChapterTargetType.Resuce_Animal_Mode:
			targetTexts[0].text += ("击败"+chapterContrl.resuceAnimalModeNums+"波病毒怪");
			break;
			
		case ChapterTargetType.Resuce_Animal:
			targetTexts[0].text += ("击败"+chapterContrl.resuceAnimalNum+"只病毒怪");
			break;
		case ChapterTargetType.Resuce_Boss:
			targetTexts[0].text += ("击败"+Constant.self.GetBossName(chapterContrl.bossEnum));
			break;
		case ChapterTargetType.Limit_Time:
			targetTexts[0].text += ("坚守阵地"+chapterContrl.limitTime+"秒");
			break;
		case ChapterTargetType.Reach_End:
			targetTexts[0].text += "抵达终点";
			break;
		case ChapterTargetType.FlyDistance:
			targetTexts[0].text += "抵达终点";
			break;
        case ChapterTargetType.SmashCage:
            targetTexts[0].text += "拯救" + chapterContrl.smashCageNum + "只小动物";
            break;
        }
		
		// Condition entries 1 and 2 hold the time limits in seconds for the second and third
		// targets; entry 0 is not read here.
		targetTexts[1].text = "2.在"+chapterContrl.levelStarsCondition[1].conditionNum+"秒内过关";
		targetTexts[2].text = "3.在"+chapterContrl.levelStarsCondition[2].conditionNum+"秒内过关";
		
		if(success){		
			targetGet[0].gameObject.SetActive(true);
			// A run exactly at the limit counts as met.
			if(Data.self.passGameUseTime <= chapterContrl.levelStarsCondition[1].conditionNum){
				targetGet[1].gameObject.SetActive(true);	
				targetTexts[1].color = getColor;		
			}	
			if(Data.self.passGameUseTime <= chapterContrl.levelStarsCondition[2].conditionNum){
				targetGet[2].gameObject.SetActive(true);
				targetTexts[2].color = getColor;			
			}
		}
	}
	
	
	/// <summary>
	/// Endless mode writes the texts but marks no target as reached, so all lines keep the unmet
	/// colour.
	/// </summary>
	private void ShowEndLess(){
		targetTexts[0].text = "1."+"前进"+(int)(EndLessModeMgr.Instance.moveDistance)+"米";
        targetTexts[1].text = "2.通过第" + EndLessModeMgr.Instance.waveNum + "站";
        targetTexts[2].text = "3.拯救" + 2 + "个小坏蛋";
    }

	/// <summary>
	/// Lines appear in order 0, 1, 2 at roughly 0.1-second steps, using the same delay helper as
	/// the star animation.
	/// </summary>
	IEnumerator showAni(){
		targetList[0].gameObject.SetActive(true);
		yield return StartCoroutine(Data.self.GameDelayTime(0.1f));
		targetList[1].gameObject.SetActive(true);
		yield return StartCoroutine(Data.self.GameDelayTime(0.1f));
		targetList[2].gameObject.SetActive(true);
	}
	
	public int getSettleTarget(bool success){
		chapterContrl = ChapterMgr.self.chaptersCtrl[Data.self.selectChapterI];
		int stars = 0;
		// Example: success with limits 90 and 60 and a 75-second run gives 2 stars, and a
		// 50-second run gives 3. Failure gives 0 whatever the time.
		if(success){
			stars++;			
			if(Data.self.passGameUseTime <= chapterContrl.levelStarsCondition[1].conditionNum){
				stars++;
			}			
			if(Data.self.passGameUseTime <= chapterContrl.levelStarsCondition[2].conditionNum){
				stars++;
			}
		}		
		return stars;
	}
	
	private void hideTransform(){
		for(int i = 0 ; i < targetGet.Length; i++){
			targetGet[i].gameObject.SetActive(false);
		}
		for(int i = 0 ; i < targetList.Length; i++){
			targetList[i].gameObject.SetActive(false);
		}
		// Resets text colours to unmet, so a colour set by an earlier result does not carry over.
		for(int i = 0 ; i < targetList.Length; i++){
			targetTexts[i].color= noColor;		
		}
	}
}

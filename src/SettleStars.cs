/*
 * Plays the staggered star reveal. showStars hides every star and particle, then starts one
 * coroutine per earned star. Each coroutine waits its delay, plays that star's sound and shows it,
 * then shows its particle and restarts the background animation after fixed delays.
 */
using UnityEngine;
using System.Collections;

public class SettleStars : MonoBehaviour {
	
	public Transform[] starsTF;

	public Transform[] particle_stars;

    public ParticleSystem[] starsParticle;

	public Animator backBGAni;

	public float starsDelayNextTM = 0.2f;

    public float starsParticleAppearDelayTM = 0.3f;

    public float backBGAniDelayTM = 0.1f;

	private void hideTransform(){
		for(int i = 0 ; i < starsTF.Length; i++){
			starsTF[i].gameObject.SetActive(false);
		}
        for (int i = 0; i < particle_stars.Length; i++)
        {
            particle_stars[i].gameObject.SetActive(false);
        }
    }
	
	public void showStars(int nums){
		hideTransform();
		// Delays grow by starsDelayNextTM. With the default 0.2 and nums = 3 they are 0.1, 0.3 and
		// 0.5 seconds, and stars beyond starsTF.Length are never shown.
		float delaytime = 0.1f;
		for(int i = 0 ; i < starsTF.Length; i++){
			if(i < nums){
				StartCoroutine(showStarAni(i,delaytime));
				delaytime += starsDelayNextTM;
			}
		}
	}

	IEnumerator showStarAni(int index, float delaytime){
		yield return StartCoroutine(Data.self.GameDelayTime(delaytime));
        // E_Settle_Star must have an entry for every index shown.
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Settle_Star[index]);
		starsTF[index].gameObject.SetActive(true);
        StartCoroutine(showParticleStar(index, starsParticleAppearDelayTM));
        StartCoroutine(showBackBGAni(backBGAniDelayTM));
    }

    IEnumerator showParticleStar(int index, float delaytime){
		yield return StartCoroutine(Data.self.GameDelayTime(delaytime));
		particle_stars[index].gameObject.SetActive(true);
	}

    IEnumerator showBackBGAni(float delaytime)
    {
        yield return StartCoroutine(Data.self.GameDelayTime(delaytime));
        // The background clip restarts from time 0 once for each revealed star.
        backBGAni.Play("cg_jiesuan_2", -1, 0f);
    }
}

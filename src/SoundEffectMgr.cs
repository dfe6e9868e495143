/*
 * Audio hub reached through self and kept across scene loads: looping background music on one
 * source, effects through PlayOneShot on another so they can overlap, and a stoppable speech
 * source.
 */
using UnityEngine;

public class SoundEffectMgr : MonoBehaviour
{
    public static SoundEffectMgr self;

    public AudioSource bgAS;        //背景音乐
    public AudioSource effectAS;    //音效
    public AudioSource speakAS;     //语音

    public AudioClip M_BG_Menu;
    public AudioClip E_Btn_Click;
    public AudioClip E_Btn_Back;
    public AudioClip[] E_Settle_Star;

    void Awake()
    {
        self = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SetPlayBgAC(AudioClip clip)
    {
        bgAS.clip = clip;
        bgAS.loop = true;
        bgAS.Play();
    }

    public void SetPlayEffectAC(AudioClip clip)
    {
        effectAS.PlayOneShot(clip);
    }

    public void SetStopSpeakAC()
    {
        speakAS.Stop();
    }
}

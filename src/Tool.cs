/*
 * Helpers for the screen aspect ratio and for a delayed call run as a coroutine on a given
 * behaviour.
 */
using System.Collections;
using UnityEngine;

public static class Tool
{
    //屏幕宽高比
    public static float GetScreen()
    {
        return Screen.width / (float)Screen.height;
    }

    //延时执行
    public static void SetCoroutine(MonoBehaviour mono, System.Action action, float delay, bool ignoreTimeScale)
    {
        mono.StartCoroutine(delayAction(action, delay, ignoreTimeScale));
    }

    static IEnumerator delayAction(System.Action action, float delay, bool ignoreTimeScale)
    {
        // Unscaled time keeps counting while paused; a delay of 0 or less runs the action at once.
        for (float time = 0; time < delay; time += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime)
            yield return null;
        action();
    }
}

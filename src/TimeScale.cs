/*
 * Pausing sets Time.timeScale to 0, freezing anything driven by scaled time; unpausing restores 1.
 */
using UnityEngine;

public static class TimeScale
{
    public static void SetPause(bool pause)
    {
        Time.timeScale = pause ? 0 : 1;
    }
}

/*
 * Toggles between normal speed and one tenth speed, scaling the physics step and maximum frame
 * delta alike, then broadcasts the time scale.
 */
using UnityEngine;
using System;
 
public static class SloMo
{
    private const float SLOW_FACTOR = 10;

    private static float newTimeScale;

    public static event Action<float> timeFlowChanged;
    
    public static void toggleSlowMotion()
    {
        if(Time.timeScale == 1)
        {
            newTimeScale = Time.timeScale / SLOW_FACTOR;
            Time.timeScale = newTimeScale;
            // Dividing the step by 10 keeps physics steps per real second unchanged while time
            // runs slower.
            Time.fixedDeltaTime /= SLOW_FACTOR;
            Time.maximumDeltaTime /= SLOW_FACTOR;
        }
        else if(Time.timeScale == newTimeScale)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime *= SLOW_FACTOR;
            Time.maximumDeltaTime *= SLOW_FACTOR;
        }

        // Raised even when neither branch ran, for example at timeScale 0, reporting the unchanged
        // value.
        if(timeFlowChanged != null)
        {
            timeFlowChanged(Time.timeScale);
        }
    } 
}

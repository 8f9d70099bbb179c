/*
 * Opens the in-app store from the current game state, remembering that state for IAPView, and
 * pulses the button's scale when attention is called.
 */
using UnityEngine;
using System;

public class IAPButton : MonoBehaviour 
{
    [SerializeField] private MissionsView missionsView;

    private Vector3 originalScale;
    private float attentionDuration = 1f;

    /// <summary>
    /// Static, so one attention call animates every enabled button; instances join in OnEnable and
    /// leave on disable or destroy.
    /// </summary>
    private static event System.Action attentionEvent;

    public static void attention()
    {
        if (attentionEvent != null)
        {
            attentionEvent();
        }
    }

    void OnEnable()
    {
        attentionEvent -= onAttentionEvent;
        attentionEvent += onAttentionEvent;
    }

    void OnDisable()
    {
        attentionEvent -= onAttentionEvent;
    }

    void OnDestroy()
    {
        attentionEvent -= onAttentionEvent;
    }

    public void UI_onPressed()
    {
        Lantalin instance = Lantalin.instance;
        if (instance.state == LantalinState.IAPStore)
        {
            return;
        }
        LantalinState openedFrom = instance.state;
        instance.changeStateTo(LantalinState.IAPStore);
        missionsView.hide();
        IAPView.instance.show(openedFrom);
    }

    void onAttentionEvent()
    {
        // Zero marks the scale as not yet captured. Resetting to it before each tween keeps
        // repeated pulses from compounding, e.g. a scale of 1 always tweens to 1.5.
        if (originalScale == Vector3.zero)
        {
            originalScale = transform.localScale;
        }

        transform.localScale = originalScale;
        Vector3 targetScale = transform.localScale * 1.5f;
        TweenScale scaling = TweenScale.Begin(gameObject, attentionDuration, targetScale);
        scaling.animationCurve = ValvorioCurves.getCurve(ValvorioCurves.ValvorioCurve.controllerAttenttion);
    }
}

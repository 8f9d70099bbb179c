/*
 * Static show and hide switch both the view and its effect object through the static instance,
 * which must be assigned first, and track visibility in isShown; OnDestroy clears both.
 */
using UnityEngine;

public class CoinDoublerTrialView : MonoBehaviour
{
    public static CoinDoublerTrialView instance;
    [SerializeField] private GameObject effectObject;

    public static bool isShown {get; private set;}

    public static void show()
    {
        isShown = true;
        instance.gameObject.SetActive(true);
        instance.effectObject.SetActive(true);
    }
    public static void hide()
    {
        isShown = false;
        instance.gameObject.SetActive(false);
        instance.effectObject.SetActive(false);
    }

    void OnDestroy()
    {
        isShown = false;
        instance = null;
    }
}

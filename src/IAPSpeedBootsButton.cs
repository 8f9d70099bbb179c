/*
 * Static show and hide manage the speed-boots purchase button through an instance fetched lazily
 * from School_NGUI, doing nothing when isShown already matches. The buy label shows only while the
 * saved flag under myDataKey is false. A press dispatches BuySpeedBoots unless bought, and a
 * completed SpeedBoots purchase disables the label.
 */
using UnityEngine;

public class IAPSpeedBootsButton : MonoBehaviour 
{
    private const string myDataKey = "wsm";
    private static IAPSpeedBootsButton instance = null;
    private static bool isShown;
    [SerializeField] private UILabel buyLabel;

    public void UI_onButtonPress()
    {
        bool isBought = SaveManager.loadValueBool(myDataKey);
        if (!isBought)
        {
            Lantalin.dispatchEvent(new PEventObject(PEvent.BuySpeedBoots));
        }
    }

    void OnEnable()
    {
        SharedIAPModule.iapPurchaseCompletedEvent -= onPurchaseCheck;
        // Unsubscribing first prevents duplicate handlers after re-enabling.
        SharedIAPModule.iapPurchaseCompletedEvent += onPurchaseCheck;
    }

    void OnDestroy()
    {
        SharedIAPModule.iapPurchaseCompletedEvent -= onPurchaseCheck;
        // Cleared so a later show or hide doesn't reach the destroyed object.
        instance = null;
        isShown = false;
    }
    
    void onPurchaseCheck(ValvorioIAP _type)
    {
        if (_type == ValvorioIAP.SpeedBoots)
        {
            buyLabel.enabled = false;
        }
    }

    public static void show()
    {
        if (instance == null)
        {
            instance = School_NGUI.instanceObject.getSpeedBootsButtonInstance();
        }

        if (isShown)
        {
            return;
        }

        bool isBought = SaveManager.loadValueBool(myDataKey);
        // The label is refreshed from saved data each time the button goes from hidden to shown.
        if (isBought)
        {
            instance.buyLabel.enabled = false;

        }
        else
        {
            instance.buyLabel.enabled = true;
        }

        isShown = true;
        instance.gameObject.SetActive(true);
        
    }
    public static void hide()
    {
        if (instance == null)
        {
            instance = School_NGUI.instanceObject.getSpeedBootsButtonInstance();
        }

        if (!isShown)
        {
            return;
        }

        isShown = false;
        instance.gameObject.SetActive(false);
    }
}

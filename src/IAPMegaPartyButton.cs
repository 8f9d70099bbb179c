/*
 * Shows or hides a purchase button whose buy label appears only while the saved flag under
 * myDataKey is false. The static instance is fetched lazily from School_NGUI, and isShown turns
 * repeat show or hide calls into no-ops. A press dispatches BuyMegaParty unless already bought.
 */
using UnityEngine;

public class IAPMegaPartyButton : MonoBehaviour 
{
    private const string myDataKey = "frzb";
    private static IAPMegaPartyButton instance = null;
    private static bool isShown;
    [SerializeField] private UILabel buyLabel;

    public void UI_onButtonPress()
    {
        bool isBought = SaveManager.loadValueBool(myDataKey);
        if (!isBought)
        {
            Lantalin.dispatchEvent(new PEventObject(PEvent.BuyMegaParty));
        }
    }

    void OnEnable()
    {
        SharedIAPModule.iapPurchaseCompletedEvent -= onPurchaseCheck;
        // Removing first avoids a double subscription on re-enable; with no OnDisable handler it
        // lasts until destruction.
        SharedIAPModule.iapPurchaseCompletedEvent += onPurchaseCheck;
    }

    void OnDestroy()
    {
        SharedIAPModule.iapPurchaseCompletedEvent -= onPurchaseCheck;
        // Resetting the statics makes the next show or hide fetch a new instance instead of the
        // destroyed one.
        instance = null;
        isShown = false;
    }

    void onPurchaseCheck(ValvorioIAP _type)
    {
        if (_type == ValvorioIAP.MegaParty)
        {
            buyLabel.enabled = false;
        }
    }

    public static void show()
    {
        if (instance == null)
        {
            instance = School_NGUI.instanceObject.getMegaPartyButtonInstance();
        }

        if (isShown)
        {
            return;
        }

        bool isBought = SaveManager.loadValueBool(myDataKey);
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
            instance = School_NGUI.instanceObject.getMegaPartyButtonInstance();
        }

        if (!isShown)
        {
            return;
        }

        isShown = false;
        instance.gameObject.SetActive(false);
    }
}

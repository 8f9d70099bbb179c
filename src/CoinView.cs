/*
 * Displays the coin total in one of three layouts: full, without the coin-doubler button, or
 * without in-app purchases. selectViewLayout picks the current layout from the IAP flag and the
 * saved Coindoubler value, and swaps active layouts only while the view is shown. show also shows
 * or hides the two IAP buttons. All three static instances must be assigned before these methods
 * run.
 */
using UnityEngine;

public class CoinView : MonoBehaviour 
{
    public static CoinView instanceNoDoubler;
    public static CoinView instanceNoIAP;
    public static CoinView instanceFull = null;

    [SerializeField] private UILabel coinLabel;

    private static CoinView currentLayout;
    private static bool isIAPEnabled;
    private static bool isViewShown;

    public static void show()
    {
        // On first show isViewShown is still false, so this only sets currentLayout and the next
        // line activates it.
        selectViewLayout();

        currentLayout.showView();

        if (isIAPEnabled)
        {
            IAPMegaPartyButton.show();
            IAPSpeedBootsButton.show();
        }
        else
        {
            IAPMegaPartyButton.hide();
            IAPSpeedBootsButton.hide();
        }

        int coins = SaveManager.loadValueInt("Coins");
        setAmount(coins);
    }

    public static void hide()
    {
        if (currentLayout == null)
        {
            return;
        }

        currentLayout.hideView();

        IAPMegaPartyButton.hide();
        IAPSpeedBootsButton.hide();
    }

    public static void enableIAP()
    {
        isIAPEnabled = true;
        selectViewLayout();
    }

    public static void disableIAP()
    {
        isIAPEnabled = false;
        if (isViewShown)
        {
            selectViewLayout();
        }
    }

    public static void setAmount(int _newTotal)
    {
        // Hidden layouts are updated too, since any of them may become current.
        instanceFull.setCoins(_newTotal);
        instanceNoDoubler.setCoins(_newTotal);
        instanceNoIAP.setCoins(_newTotal);
    }

    public static void hideCoinDoublerButton()
    {
        currentLayout.hideDoubler();
    }

    public void setCoins(int _newTotal)
    {
        coinLabel.text = _newTotal.ToString();
    }

    private void showView()
    {
        isViewShown = true;
        // A call on a non-current layout marks the view shown but leaves that layout inactive.
        if (this == currentLayout)
        {
            gameObject.SetActive(true);
        }
    }

    private static void selectViewLayout()
    {
        if (isIAPEnabled)
        {
            if (SaveManager.loadValueBool("Coindoubler"))
            {
                currentLayout = instanceNoDoubler;
                if (isViewShown)
                {
                    IAPMegaPartyButton.show();
                    IAPSpeedBootsButton.show();
                    instanceFull.hideView();
                    instanceNoDoubler.showView();
                    instanceNoIAP.hideView();
                }
            }
            else
            {
                currentLayout = instanceFull;
                if (isViewShown)
                {
                    IAPMegaPartyButton.show();
                    IAPSpeedBootsButton.show();
                    instanceFull.showView();
                    instanceNoDoubler.hideView();
                    instanceNoIAP.hideView();
                }
            }
        }
        else
        {
            currentLayout = instanceNoIAP;
            if (isViewShown)
            {
                IAPMegaPartyButton.hide();
                IAPSpeedBootsButton.hide();
                instanceFull.hideView();
                instanceNoDoubler.hideView();
                instanceNoIAP.showView();
            }
        }
    }

    private void hideDoubler()
    {
        // Hiding and re-showing reruns selectViewLayout, which moves to the no-doubler layout once
        // the Coindoubler flag is saved.
        if (isViewShown)
        {
            hide();
            show();
        }
    }

    private void hideView()
    {
        // Only the current layout clears the shared flag, so hiding the others during a swap
        // doesn't mark the view hidden.
        if (this == currentLayout)
        {
            isViewShown = false;
        }
        this.gameObject.SetActive(false);
    }
    
    void OnDestroy()
    {
        // With currentLayout null, hide returns early until show selects a layout again.
        currentLayout = null;
    }
}

/*
 * Lets the player toggle one pre-game boost. Awake picks the save key for the boost type,
 * refreshToggleFromSavedState restores price and selection from saved data, and OnButtonPressed
 * buys or refunds through setToggle. Coin changes go out as CoinsReceived events rather than being
 * written here, while the selection flag is saved under the boost's key after each change.
 */
using UnityEngine;

public class BoostButton : MonoBehaviour 
{
    public BoostType boost;
    [SerializeField] private UILabel costLabel;
    [SerializeField] private Renderer myRenderer;
    [SerializeField] private Transform scalingTransform;

    [SerializeField] private Color selectedColor;
    [SerializeField] private Color deselectedColor;
    [SerializeField] private int cost;
    /// <summary>
    /// Copy of the inspector cost taken in Awake, so cost can drop to 0 and be restored later.
    /// </summary>
    private int fixedCost; //base cost from editor
    private static readonly Vector3 scaleSelected = new Vector3(1f, 1f, 1f);
    private static readonly Vector3 scaleDeselected = new Vector3(0.7f, 0.7f, 0.7f);
    private string boostStateDataKey;
    private bool isSelected;

    private void Awake()
    {
        fixedCost = cost;

        // Any BoostType other than these three leaves boostStateDataKey null.
        switch (boost)
        {
            case BoostType.ExtraTime:
                boostStateDataKey = "addTime";
                break;

            case BoostType.ExtraMultiplier:
                boostStateDataKey = "scoreMultiplier";
                break;

            case BoostType.EndBlast:
                boostStateDataKey = "endBlast";
                break;
        }
    }

    public void refreshToggleFromSavedState()
    {
        string freeTrialDataKey = DataKeys.getKeyForBoostUsesCount(boost);
        // A positive stored count restores the editor cost, while zero or less sets cost to 0 and
        // labels it FREE. With no key for this boost, cost and label stay as they are.
        if (!string.IsNullOrEmpty(freeTrialDataKey))
        {
            int freeUsesRemaining = SaveManager.loadValueInt(freeTrialDataKey);
            if (freeUsesRemaining > 0)
            {
                cost = fixedCost;
                costLabel.text = "$" + cost;
            }
            else
            {
                cost = 0;
                costLabel.text = "FREE";
            }
        }

        bool wasActivated = SaveManager.loadValueBool(boostStateDataKey);
        setToggle(wasActivated, false); //this state was loaded and already checked for coins, and already deducted if not a free trial
        // Needed because setToggle returns early when the loaded state equals the current one,
        // which would leave the visuals unset.
        setVisualState(isSelected);
    }
    public void OnButtonPressed()
    {
        if (isSelected)
        {
            setToggle(false, true); //a refund if previously bought, but not used
        }
        else
        {
            if (CoinModule.checkBalance(cost))
            {
                setToggle(true, true);
            }
            else
            {
                Lantalin.dispatchEvent(new PEventObject(PEvent.NoCoins));
            }
        }
    }

    private void setToggle(bool _isSelected, bool _doHandleCoins)
    {
        // An unchanged state has nothing to charge or refund, so repeated calls can't charge
        // twice.
        if (isSelected == _isSelected)
        {
            return;
        }

        if (_doHandleCoins)
        {
            if (_isSelected)
            {
                //buying the boost
                int currentCoins = SaveManager.loadValueInt("Coins");
                // Second balance check against the saved Coins value; e.g. cost 50 with 120 coins
                // dispatches CoinsReceived with -50.
                if (currentCoins >= cost)
                {
                    Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, -cost));
                }
                else
                {
                    //the boost can't be purchased
                    Lantalin.dispatchEvent(new PEventObject(PEvent.NoCoins));
                    return;
                }
            }
            else
            {
                //refund the boost
                Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, cost));
            }
        }

        // State is stored only after the coin event, so a refused purchase returns above and is
        // never saved as selected.
        isSelected = _isSelected;
        SaveManager.saveValue(boostStateDataKey, isSelected);
        setVisualState(isSelected);
    }

    private void setVisualState(bool _isSelected)
    {
        if (_isSelected)
        {
            myRenderer.material.color = selectedColor;
            scalingTransform.localScale = scaleSelected;
        }
        else
        {
            myRenderer.material.color = deselectedColor;
            scalingTransform.localScale = scaleDeselected;
        }
    }
}

/*
 * A shop toggle that buys a boost when selected and refunds it when deselected, paying through
 * CoinsReceived events after checking the saved Coins value. The selection is saved under
 * boostLoadName on every change and restored in Awake without charging again.
 * toggleStateChangedEvent reports the flag to listeners, and drawPriceTag shows the cost as a gold
 * 2D label under the button.
 */
using UnityEngine;

public class T3DToggleBoostButton : T3DButton
{
    private const float PRICE_TAG_FONT_SIZE = .27f;

    public enum BoostSelectionState
    {
        Deselected,
        Selected
    }

    [SerializeField]
    public int boostCost = 0;
    float priceTagYOffset = -.15f;
    bool isToggledState = false;
    public string boostLoadName;
    private BoostSelectionState currentState = BoostSelectionState.Deselected;
    private T2DString priceTag;
    private Vector3 normalScale;

    public delegate void buttonPressedHandler(T3DToggleBoostButton _sender);
    public event buttonPressedHandler buttonPressed;

    public delegate void buttonToggledHandler(bool _toggled);
    public event buttonToggledHandler toggleStateChangedEvent;

    public override void Awake()
    {
        base.Awake();
        loadState();
    }
    public void setScale(Vector3 _scale)
    {
        normalScale = _scale;
        transform.localScale = normalScale;
    }
    public void drawPriceTag()
    {
        string text = boostCost.ToString();
        int length = text.Length;
        // Costs longer than four digits drop their last three digits and gain a K, truncating
        // rather than rounding: 12500 and 12999 both show 12K, while 9999 stays as it is.
        if (length > 4)
        {
            text = text.Substring(0, length - 3);
            text += "K";
        }
        drawPriceTag(text);
    }
    private void drawPriceTag(string _text)
    {
        Vector3 posT2d;
        // The downward offset is scaled by the shop's scale factor before the 3D point is
        // converted to a T2D point.
        posT2d = Lantalin.ConvertT3DtoT2DPoint(transform.position + new Vector3(0, priceTagYOffset * GearShopModule.relativeScaleFactorTM, 0));
        priceTag = T2D.createString<T2DString>(_text, posT2d, PRICE_TAG_FONT_SIZE, FAlign.CENTER, FAlign.CENTER, FontColor.Gold, 1);
        Debug.Log("Price drawn relative to " + transform.position + " (3D space))");
    }

    public void saveState()
    {
        SaveManager.saveValue(boostLoadName, (int)currentState);
    }
    /// <summary>
    /// Called in Awake function to retain selected items between sessions.
    /// </summary>
    public void loadState()
    {
        // The saved int is cast straight back to the enum: 0 is Deselected, 1 is Selected.
        currentState = (BoostSelectionState)SaveManager.loadValueInt(boostLoadName);
        updateToggleState(currentState);
    }
    /// <summary>
    /// Provides the selected state to the GearShopController for storing in GearShopState.
    /// Calle in GearShopController.gatherOutputData function.
    /// </summary>
    /// <returns>The state.</returns>
    public BoostSelectionState getState()
    {
        return currentState;
    }
    private void updateToggleState(BoostSelectionState _state)
    {
        if (toggleStateChangedEvent != null)
        {
            // Listeners first get the current flag, so they see the state even when setToggle
            // below returns early because nothing changed.
            toggleStateChangedEvent(isToggledState);
        }
        // Coin handling is off here, so restoring a saved selection does not charge for it again.
        setToggle(_state == BoostSelectionState.Selected, false);
    }
    protected override void onButtonRelease()
    {
        // buttonPressed fires before the toggle attempt, so it fires even when the purchase then
        // fails for lack of coins.
        if (buttonPressed != null)
        {
            buttonPressed(this);
        }
        setToggle(!isToggledState);
    }
    /// <summary>
    /// Used for querying setup state in GearShopController
    /// </summary>
    /// <returns><c>true</c>, if toggled was ised, <c>false</c> otherwise.</returns>
    public bool isToggled()
    {
        return isToggledState;
    }
    private void setToggle(bool _isToggled, bool _doHandleCoins = true)
    {
        // Asking for the current state changes nothing: no coins move, no event fires and nothing
        // is saved.
        if (_isToggled == isToggledState)
            return;

        if (_doHandleCoins)
        {
            if (_isToggled)
            {
                int coins = SaveManager.loadValueInt("Coins");
                // Example: with 100 coins and a cost of 150, NoCoins is dispatched and the button
                // stays deselected; with 200 coins, a CoinsReceived of -150 is dispatched.
                if (coins >= boostCost)
                {
                    Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, -boostCost, false, false));
                }
                else
                {
                    Lantalin.dispatchEvent(new PEventObject(PEvent.NoCoins));
                    return;
                }
            }
            else
            {
                // Deselecting dispatches the full cost back as a positive CoinsReceived amount.
                Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, boostCost, false, false));
            }
        }
        isToggledState = _isToggled;
        if (toggleStateChangedEvent != null)
        {
            toggleStateChangedEvent(isToggledState);
        }
        if (isToggledState)
            currentState = BoostSelectionState.Selected;
        else
            currentState = BoostSelectionState.Deselected;

        saveState();
    }
    void OnDestroy()
    {
        // The 2D price label is a separate object, so it is released here together with the
        // button.
        T2D.safeDestroy(ref priceTag);
        Debug.Log("Price cleared");
    }
}

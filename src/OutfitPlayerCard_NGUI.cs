/*
 * A shop card for one outfit that shows its name and cost and reacts to presses. A press selects
 * the outfit if it is unlocked, opens a buy confirmation if the player has enough coins, or
 * dispatches a NoCoins event otherwise. All cards share the static selection event, so a manual
 * selection on one card makes every other live card fall back to its unselected or locked look.
 * All cards also share the static pending-dialog field, which blocks presses on every card while a
 * confirmation is open. Awake subscribes the card and sets its first look from the current outfit,
 * and Start then fills the name and cost.
 */
using System;
using UnityEngine;

public class OutfitPlayerCard_NGUI : MonoBehaviour
{
    public string outfitName { get; private set; }
    public int outfitCost { get; private set; }
    public CharacterOutfit outfit;
    [SerializeField]
    int fixedCost = 0;
    [SerializeField]
    UILabel nameLabel;
    [SerializeField]
    UILabel costLabel;
    [SerializeField]
    UISprite CardSprite;
    [SerializeField]
    UISprite CardBG;
    [SerializeField]
    Color Color_BG_Off;
    [SerializeField]
    Color Color_BG_On;

    static ValvorioDialog ongoingConfirmationDialog = null;
    public static event Action<OutfitPlayerCard_NGUI> outfitCardManuallySelectedEvent;
    void Awake()
    {
        // Removing before adding leaves at most one subscription per card, even if Awake runs
        // again on the same instance.
        outfitCardManuallySelectedEvent -= cardSelectedHandler;
        outfitCardManuallySelectedEvent += cardSelectedHandler;
        if(outfit == PlayerOutfit.getCurrentOutfit())
        {
            setAsCurrentSelected();
        }
        else
        {
            setAsUnselected();
        }
    }
    void OnDestroy()
    {
        // The static event keeps a delegate that targets this card, so without this removal a
        // destroyed card would still be called on every selection.
        outfitCardManuallySelectedEvent -= cardSelectedHandler;
    }
    // Use this for initialization
    void Start ()
    {
        // The name comes from the label's serialized text, and it later becomes the confirmation
        // subtext; for example, a fixedCost of 250 shows "$250".
        outfitName = nameLabel.text;
        outfitCost = fixedCost;
        costLabel.text = "$" + outfitCost;
    }
	
    void cardSelectedHandler(OutfitPlayerCard_NGUI _selectedCard)
    {
        // The card that raised the event skips itself, and every other card resets its look.
        if(_selectedCard == this)
        {
            return;
        }
        setAsUnselected();
    }

    /// <summary>
    /// A locked card keeps its cost visible, whereas an unlocked card that is not selected hides
    /// it.
    /// </summary>
    void setAsLocked()
    {
        CardBG.color = Color_BG_Off;
        costLabel.gameObject.SetActive(true);
    }
    public void setAsUnselected()
    {
        if(!isUnlocked())
        {
            setAsLocked();
            return;
        }
        CardBG.color = Color_BG_Off;
        costLabel.gameObject.SetActive(false);
    }
    /// <summary>
    /// Coins are not changed here; the price leaves this class only as the value of the BoughtItem
    /// event.
    /// </summary>
    public void buyUnlock()
    {
        EffectLibrary.getObject("BuyEffect2", transform.position, true);
        Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ItemUnlock"));
        Lantalin.dispatchEvent(new IntPEventObject(PEvent.BoughtItem, outfitCost));
        PlayerOutfit.unlockOutfit(outfit);
    }
    public void setAsCurrentSelected()
    {
        CardBG.color = Color_BG_On;
        costLabel.gameObject.SetActive(false);
        // Selecting a card also makes its outfit the player's current one, which is why Awake only
        // calls this when the outfit already matches.
        PlayerOutfit.setOutfit(outfit);
    }

    bool isUnlocked()
    {
        return PlayerOutfit.isOutfitUnlocked(outfit);
    }

    public void onPressed()
    {
        // The field is static, so a dialog opened from any card ignores presses on all cards until
        // it is answered.
        if (ongoingConfirmationDialog != null)
        {
            return;
        }

        AudioController.Play("ButtonPress");

        if (isUnlocked())
        {
            {
                setAsCurrentSelected();
                if (outfitCardManuallySelectedEvent != null)
                {
                    outfitCardManuallySelectedEvent(this);
                }
            }
            return;
        }
        if (CoinModule.checkBalance(outfitCost))
        {
            confirmPurchase();
            return;
        }
        Lantalin.dispatchEvent(new PEventObject(PEvent.NoCoins));
    }

    void confirmPurchase()
    {
        string message = string.Format("Buy for {0} Coins?", outfitCost.ToString());
        string subtext = string.Format("{0} (visual effect only)", outfitName);
        // The price line goes in as the dialog title and the name line as its body, for example
        // "Buy for 250 Coins?" over "Ninja (visual effect only)".
        ongoingConfirmationDialog = new ValvorioDialog("BUY", "Cancel");
        ongoingConfirmationDialog.positiveEvent += confirmationPositive;
        ongoingConfirmationDialog.negativeEvent += confirmationNegative;
        ongoingConfirmationDialog.show(message, subtext);
    }
    void confirmationPositive()
    {
        // The shared guard is cleared before the purchase runs, so cards accept presses again as
        // soon as the dialog closes.
        clearOngoingConfirmationDialog();
        confirmSelectionSuccessful();
    }
    void confirmationNegative()
    {
        clearOngoingConfirmationDialog();
    }
    void confirmSelectionSuccessful()
    {
        buyUnlock();
        setAsCurrentSelected();
        if (outfitCardManuallySelectedEvent != null)
        {
            outfitCardManuallySelectedEvent(this);
        }
    }

    /// <summary>
    /// Unsubscribing removes the dialog's references to this card, and nulling the field reopens
    /// input for every card.
    /// </summary>
    void clearOngoingConfirmationDialog()
    {
        if (ongoingConfirmationDialog != null)
        {
            ongoingConfirmationDialog.positiveEvent -= confirmationPositive;
            ongoingConfirmationDialog.negativeEvent -= confirmationNegative;
            ongoingConfirmationDialog = null;
        }
    }


}

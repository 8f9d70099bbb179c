/*
 * Displays and sells levels of one powerup upgrade. initialize must run first: it loads the saved
 * level under the key for upgradeType and sets the level cap to the length of costOfLevelup.
 * Pressing the card checks the coin balance and opens a BUY/Cancel dialog. Confirming dispatches
 * BoughtItem with the price, plays the unlock effects, raises the level, refreshes the labels and
 * saves the new level.
 */
using UnityEngine;

public class UpgradeCard : MonoBehaviour
{
	public const string CONFIRMATION_TITLE_UPGRADES_WITH_PRICE = "UPGRADE {0} FOR {1} COINS?";


	[SerializeField] private UISprite background;
	[SerializeField] private UILabel nameLabel;
	[SerializeField] private UILabel levelLabel;
	[SerializeField] private UILabel costLabel;

	[SerializeField] private PowerupType upgradeType;
	[SerializeField] private string levelUpDescription;
	[SerializeField] private int[] costOfLevelup;

	[SerializeField] private Color colorTextMaxed;

	/// <summary>
	/// Static, so it is shared by every card: while any card's dialog is open, all cards ignore
	/// presses.
	/// </summary>
	static ValvorioDialog ongoingConfirmationDialog = null;



	private PowerUpUpgradeBounce bounceEffect;

	private string displayName;

	private string saveDataKey;
	private int currentLevel;
	private int maxLevel;
	private int nextLevelupCost;

	private void Awake ()
	{
		// Takes the first matching child, inactive ones included; with none found, indexing the
		// empty array throws.
		bounceEffect = gameObject.GetComponentsInChildren<PowerUpUpgradeBounce> (true) [0];
	}

	public void initialize ()
	{
		saveDataKey = DataKeys.getKeyForUpgrade (upgradeType);
		currentLevel = SaveManager.loadValueInt (saveDataKey);
		maxLevel = costOfLevelup.Length;

		// The label's text at initialize time becomes the name used in the confirmation title.
		displayName = nameLabel.text;

		refreshValuesForCurrentLevel ();
	}

	private void refreshValuesForCurrentLevel ()
	{
		// For example, with costs {100, 250, 500} and level 1, the card shows "$250" and "LEVEL
		// 1/3". At level 3 it shows MAX LEVEL and the cost becomes 0.
		if(currentLevel >= maxLevel)
		{
			nextLevelupCost = 0;
			nameLabel.color = colorTextMaxed;
			costLabel.enabled = false;
			levelLabel.color = colorTextMaxed;

			levelLabel.text = "MAX LEVEL";
		}
		else
		{
			nextLevelupCost = costOfLevelup [currentLevel];
			costLabel.enabled = true;
			costLabel.text = "$"+nextLevelupCost;
			levelLabel.text = "LEVEL " + currentLevel + "/"+maxLevel;
		}
	}


	public void UI_onPressed ()
	{
		if(ongoingConfirmationDialog != null)
		{
			return;
		}

		if(currentLevel == maxLevel)
		{
			return;
		}

		AudioController.Play ("ButtonPress");

		// If the balance is too low, NoCoins is dispatched and no dialog opens.
		if (CoinModule.checkBalance (nextLevelupCost)) {


			Lantalin.dispatchEvent (new MessagePEventObject (PEvent.EffectAudio, "ButtonRelease"));

			confirmPurchase(nextLevelupCost.ToString ());
		} else {
			
			Lantalin.dispatchEvent(new PEventObject(PEvent.NoCoins));
		}
	}


	private void purchaseLevelUp ()
	{
		// Must run before the level increment, because refreshValuesForCurrentLevel then
		// overwrites nextLevelupCost with the next level's price.
		Lantalin.dispatchEvent(new IntPEventObject(PEvent.BoughtItem, nextLevelupCost));
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ItemUnlock"));

		EffectLibrary.getObject ("BuyEffect", transform.position, true);

		bounceEffect.bounce();

		currentLevel++;

		refreshValuesForCurrentLevel();

		SaveManager.saveValue (saveDataKey, currentLevel);
	}






	private void confirmPurchase (string _price)
	{
		string _titleWithPrice = string.Format (CONFIRMATION_TITLE_UPGRADES_WITH_PRICE, displayName, _price);
		string _message = levelUpDescription;

		ongoingConfirmationDialog = new ValvorioDialog ("BUY", "Cancel");

		ongoingConfirmationDialog.positiveEvent += confirmationPositive;
		ongoingConfirmationDialog.negativeEvent += confirmationNegative;

		ongoingConfirmationDialog.show (_titleWithPrice, _message);
	}

	private void confirmationPositive () 
	{
		// Clearing the dialog first lets presses through again once the purchase is done.
		clearOngoingConfirmationDialog ();
		confirmSelectionSuccessful ();
	}

	private void confirmationNegative () 
	{
		clearOngoingConfirmationDialog ();
	}

	private void confirmSelectionSuccessful ()
	{
		purchaseLevelUp();
	}

	private void clearOngoingConfirmationDialog ()
	{
		if (ongoingConfirmationDialog != null) {
			ongoingConfirmationDialog.positiveEvent -= confirmationPositive;
			ongoingConfirmationDialog.negativeEvent -= confirmationNegative;
			ongoingConfirmationDialog = null;
		}
	}
}

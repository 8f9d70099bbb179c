/*
 * Drives one card in the weapon selection screen. Each card works out its state from its index in
 * WeaponView and the counters in WeaponData, then restyles its labels, background and 3D model to
 * match. Pressing a card either selects an owned weapon or opens a buy confirmation. A completed
 * choice saves WeaponData and raises a static event that every other card hears, so the old
 * selection falls back to available and the next locked card can become purchaseable. While a
 * confirmation is open, one static dialog reference blocks presses on all cards.
 */
using UnityEngine;
using System;

public class WeaponCard : MonoBehaviour {
	[SerializeField] private WeaponType weaponType;
	[SerializeField] private int fixedCost;
	[SerializeField] WeaponView weaponView;
	[SerializeField] UILabel nameLabel;
	[SerializeField] UILabel costLabel;
	[SerializeField] UISprite background;
	[SerializeField] Renderer weaponVisual;
	[SerializeField] private ParticleSweep particleEffects;

	private WeaponState currentState;
	/// <summary>
	/// The visual's starting x scale; the selected and unselected scale vectors are multiplied by
	/// it.
	/// </summary>
	float defaultScale;
	public static event Action<WeaponCard> manuallySelectedEvent;
	/// <summary>
	/// Shared by all cards; while it is non-null, UI_OnPressed ignores every press.
	/// </summary>
	private static ValvorioDialog ongoingConfirmationDialog = null;

	/// <summary>
	/// Comparison for sorting cards left to right by world x; equal positions return 0.
	/// </summary>
	public static int compareXPositionAscending(WeaponCard _a, WeaponCard _b) {
		if (_a.gameObject.transform.position.x > _b.gameObject.transform.position.x) {
			return 1;
		}
		if (_b.gameObject.transform.position.x > _a.gameObject.transform.position.x) {
			return -1;
		}
		return 0;
	}

	void Awake() {
		// Captured before refreshMyState, which rescales the visual by this value.
		if (defaultScale == 0) {
			defaultScale = weaponVisual.transform.localScale.x;
		}
		refreshMyState();
		// Removing first keeps this card's handler from being subscribed twice.
		manuallySelectedEvent -= checkAfterManualSelection;
		manuallySelectedEvent += checkAfterManualSelection;
	}

	void OnDestroy() {
		manuallySelectedEvent -= checkAfterManualSelection;
	}

	public WeaponType getWeaponType() {
		return weaponType;
	}

	public string getName() {
		return nameLabel.text;
	}

	public void hide() {
		particleEffects.killUnlockEfect();
		NGUITools.SetActive(gameObject, false);
	}

	public void show() {
		NGUITools.SetActive(gameObject, true);
	}

	private void refreshMyState() {
		switch (readMyCurrentState()) {
		case WeaponState.Selected:
			setAsSelected();
			break;
		case WeaponState.Available:
			setAsAvailable();
			break;
		case WeaponState.Purchaseable:
			setAsPurchaseable();
			break;
		case WeaponState.Locked:
			setAsLocked();
			break;
		}
	}

	/// <summary>
	/// Runs on every other card when one is chosen. The previously selected card becomes available.
	/// A locked card rechecks itself, since a purchase raises weaponsPurchased and can make it the
	/// next purchaseable one.
	/// </summary>
	private void checkAfterManualSelection(WeaponCard _newSelected) {
		if (_newSelected == this) {
			return;
		}
		switch (currentState) {
		case WeaponState.Selected:
			setAsAvailable();
			break;
		case WeaponState.Locked:
			if (readMyCurrentState() == WeaponState.Purchaseable) {
				setAsPurchaseable();
			}
			break;
		}
	}

	/// <summary>
	/// Example: with weaponsPurchased 2, cards at index 0 and 1 are available, index 2 is
	/// purchaseable and index 3 onward locked. The card matching currentWeapon is selected whatever
	/// its index, because that check comes first.
	/// </summary>
	private WeaponState readMyCurrentState() {
		int myIndex = weaponView.getIndexOf(this);
		if (WeaponData.currentWeapon == weaponType) {
			return WeaponState.Selected;
		}
		int numPurchased = WeaponData.weaponsPurchased;
		if (numPurchased > myIndex) {
			return WeaponState.Available;
		}
		if (numPurchased == myIndex) {
			return WeaponState.Purchaseable;
		}
		return WeaponState.Locked;
	}

	private void setAsSelected() {
		currentState = WeaponState.Selected;
		// Also writes the global current weapon; callers save WeaponData afterwards to persist it.
		WeaponData.currentWeapon = weaponType;

		nameLabel.color = weaponView.textAvailable;
		costLabel.enabled = true;
		costLabel.text = "SELECTED";
		
		background.color = weaponView.bgSelected;
		weaponVisual.material.color = weaponView.weaponSelected;
		weaponVisual.transform.localScale = weaponView.weaponScaleSelected * defaultScale;
		particleEffects.setState(currentState);
	}

	private void setAsAvailable() {
		currentState = WeaponState.Available;

		nameLabel.color = weaponView.textAvailable;
		costLabel.text = string.Empty;
		costLabel.enabled = false;
		
		background.color = weaponView.bgUnselected;
		weaponVisual.material.color = weaponView.weaponAvailable;
		weaponVisual.transform.localScale = weaponView.weaponScaleUnselected * defaultScale;
		particleEffects.setState(currentState);
	}

	private void setAsPurchaseable() {
		currentState = WeaponState.Purchaseable;

		nameLabel.color = weaponView.textAvailable;
		costLabel.enabled = true;
		costLabel.text = "$" + fixedCost;
		
		background.color = weaponView.bgUnselected;
		weaponVisual.material.color = weaponView.weaponUnavailable;
		weaponVisual.transform.localScale = weaponView.weaponScaleUnselected * defaultScale;
		particleEffects.setState(currentState);
	}

	private void setAsLocked() {
		currentState = WeaponState.Locked;

		nameLabel.color = weaponView.textUnavailable;
		costLabel.text = string.Empty;
		costLabel.enabled = false;

		background.color = weaponView.bgUnselected;
		weaponVisual.material.color = weaponView.weaponUnavailable;
		weaponVisual.transform.localScale = weaponView.weaponScaleUnselected * defaultScale;
		particleEffects.setState(currentState);
	}

	/// <summary>
	/// Raising the purchase count is what moves this card's index below weaponsPurchased, so it
	/// reads as owned from now on.
	/// </summary>
	private void purchase() {
		Lantalin.dispatchEvent(new IntPEventObject(PEvent.BoughtItem, fixedCost));
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "WeaponUnlock"));
		WeaponData.weaponsPurchased++;
		particleEffects.playUnlockEffect();
	}

	public void UI_OnPressed() {
		if (ongoingConfirmationDialog != null) {
			return;
		}

		AudioController.Play("ButtonPress");
		// A Selected card gets only the press sound.
		switch (currentState) {
		case WeaponState.Available:
			Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonRelease"));
			setAsSelected();
			if (manuallySelectedEvent != null) {
				manuallySelectedEvent(this);
			}
			WeaponData.saveWeaponData();
			break;
		case WeaponState.Purchaseable:
			// Only the balance is checked here; the purchase itself waits for the dialog's
			// positive answer.
			if (CoinModule.checkBalance(fixedCost)) {
				Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonRelease"));
				confirmPurchase();
			} else {
				Lantalin.dispatchEvent(new PEventObject(PEvent.NoCoins));
			}
			break;
		case WeaponState.Locked:
			Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonLocked"));
			break;
		}
	}

	private void confirmPurchase() {
		string title = string.Format("Buy for {0} Coins?", fixedCost.ToString());
		string message = string.Format("Do you want to buy the {0} for {1} Coins?", nameLabel.text, fixedCost.ToString());
		// Stored statically before showing, so presses on any card are ignored until either button
		// clears it.
		ongoingConfirmationDialog = new ValvorioDialog("BUY", "Cancel");
		ongoingConfirmationDialog.positiveEvent += confirmationPositive;
		ongoingConfirmationDialog.negativeEvent += confirmationNegative;
		ongoingConfirmationDialog.show(title, message);
	}

	private void confirmationPositive() {
		clearOngoingConfirmationDialog();
		confirmSelectionSuccessful();
	}

	private void confirmationNegative() {
		clearOngoingConfirmationDialog();
	}

	/// <summary>
	/// Order matters: purchase raises the count before the save, and the event afterwards lets
	/// other cards step down or unlock.
	/// </summary>
	private void confirmSelectionSuccessful() {
		purchase();
		setAsSelected();
		WeaponData.saveWeaponData();
		if (manuallySelectedEvent != null) {
			manuallySelectedEvent(this);
		}
	}

	/// <summary>
	/// Unsubscribes both handlers before dropping the reference, so the dialog can't call back into
	/// this card again.
	/// </summary>
	private void clearOngoingConfirmationDialog() {
		if (ongoingConfirmationDialog != null) {
			ongoingConfirmationDialog.positiveEvent -= confirmationPositive;
			ongoingConfirmationDialog.negativeEvent -= confirmationNegative;
			ongoingConfirmationDialog = null;
		}
	}
}

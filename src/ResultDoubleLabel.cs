/*
 * Shows the last run's score and coins by alternating two result labels, reading both values from
 * SaveManager under "LastScore" and "LastCoins". The timer triggers only the first rotation; after
 * that, each newly shown label's hasCompletedShowingEvent calls rotateLabels again, so the labels
 * keep swapping until hide or stopRotation unsubscribes and clears the timer. In
 * CoinsThenScoreSlamBothRollScore mode the first two entrances slam in and later ones fade in.
 */
using UnityEngine;

public class ResultDoubleLabel : MonoBehaviour
{
	private const ResultLabelOption DEFAULT_DISPLAY = ResultLabelOption.ScoreThenCoinsNoRoll;

	/// <summary>
	/// Static, so it persists across instances. show replaces DEFAULT with DEFAULT_DISPLAY, and
	/// hide resets it to ScoreThenCoinsNoRoll.
	/// </summary>
	public static ResultLabelOption displayMode = ResultLabelOption.ScoreThenCoinsNoRoll;

	public static ResultDoubleLabel instance { get; private set; }


	[SerializeField] private ResultScoreLabel scoreLabel;
	[SerializeField] private ResultCoinLabel coinLabel;

	/// <summary>
	/// These two swap roles on every rotation; hideLabelAnimation writes hiddenLabel and
	/// showLabelAnimation writes shownLabel.
	/// </summary>
	private IResultLabel shownLabel;
	private IResultLabel hiddenLabel;

	private Timer rotationTimer;

	/// <summary>
	/// Number of slam-in entrances left. It is set to 2 only in CoinsThenScoreSlamBothRollScore
	/// mode and zeroed by hide.
	/// </summary>
	private int slamsRemaining;

	private void Awake ()
	{
		instance = this;
	}

	private void OnDestroy ()
	{
		instance = null;
	}


	public void show ()
	{
		if (displayMode == ResultLabelOption.DEFAULT) {
			displayMode = DEFAULT_DISPLAY;
		}


		long _scoreValue = SaveManager.loadValueLong ("LastScore");
		int _coinValue = SaveManager.loadValueInt ("LastCoins");

		scoreLabel.setScore (_scoreValue);
		coinLabel.setCoins (_coinValue);

		// The label stored as hiddenLabel here appears first, because the first rotation shows
		// hiddenLabel. So ScoreThenCoinsNoRoll shows score first and CoinsThenScore shows coins
		// first.
		switch (displayMode) {
		case ResultLabelOption.CoinsThenScoreSlamBothRollScore:
			slamsRemaining = 2;
			hiddenLabel = coinLabel;
			shownLabel = scoreLabel;
			break;
		case ResultLabelOption.ScoreThenCoinsNoRoll:
			hiddenLabel = scoreLabel;
			shownLabel = coinLabel;
			break;
		}

		// The timer is created once and reused on later show calls.
		if (rotationTimer == null) {
			rotationTimer = Timer.create ();
		}
		rotationTimer.setTimer (1f, rotateLabels, false);
	}

	public void hide ()
	{
		displayMode = ResultLabelOption.ScoreThenCoinsNoRoll;
		slamsRemaining = 0;

		if (rotationTimer != null) {
			rotationTimer.resetClear ();
		}

		coinLabel.hasCompletedShowingEvent -= rotateLabels;
		scoreLabel.hasCompletedShowingEvent -= rotateLabels;

		hideLabelAnimation (ref hiddenLabel);
		hideLabelAnimation (ref shownLabel);

		shownLabel = null;
		hiddenLabel = null;
	}

	public void stopRotation ()
	{
		coinLabel.hasCompletedShowingEvent -= rotateLabels;
		scoreLabel.hasCompletedShowingEvent -= rotateLabels;

		if (rotationTimer != null) {
			rotationTimer.resetClear ();
		}
	}


	private void rotateLabels ()
	{
		// Detach the outgoing label so its completion cannot trigger a second rotation.
		shownLabel.hasCompletedShowingEvent -= rotateLabels;

		// Captured before hideLabelAnimation overwrites hiddenLabel with the outgoing label;
		// without this local, the same label would be hidden and then shown again.
		IResultLabel _labelToShow = hiddenLabel;
		hideLabelAnimation (ref shownLabel);
		showLabelAnimation (ref _labelToShow, displayMode);
	}

	private void hideLabelAnimation (ref IResultLabel _label)
	{
		if (_label == null) {
			return;
		}

		// Recording the label here is what moves the outgoing label into the hidden role.
		hiddenLabel = _label;
		hiddenLabel.hide (ResultLabelDisplayOption.Animate);
	}


	private void showLabelAnimation (ref IResultLabel _label, ResultLabelOption _displayMode)
	{
		shownLabel = _label;

		// Removing before adding keeps exactly one subscription, even if this label was already
		// subscribed.
		shownLabel.hasCompletedShowingEvent -= rotateLabels;
		shownLabel.hasCompletedShowingEvent += rotateLabels;

		if(displayMode == ResultLabelOption.CoinsThenScoreSlamBothRollScore && slamsRemaining > 0)
		{
			shownLabel.showSlamIn (ResultLabelDisplayOption.Animate);
			slamsRemaining--;
		}
		else
		{
			shownLabel.showFadeIn(ResultLabelDisplayOption.Animate);	
		}
	}
}

/*
 * Displays daily challenge progress: collected letters, today's reward, a row of day stamps and a
 * countdown. All of it is read from the DailyChallengeModule on Lantalin when needed. initialize
 * fills the stamp rewards and listens for new words. show takes over the back button, blocks game
 * touches, hides the screen dimmer and starts a one-second countdown refresh; hide reverses each
 * of these, and destroy runs the OnDestroy cleanup at most once through isAlive.
 */
using UnityEngine;
using System;
using P31RestKit;

public class DailyChallenge_NGUI : MonoBehaviour 
{
	public int CurrentDailyChallenge;
	public int MaxDailyChallenges;
	public UILabel collectedLetters;
	public UILabel timeLeft;
    [SerializeField]private UILabel notificationLabel;
    [SerializeField]private UILabel priceLabel;
	[SerializeField]private DayStamp_NGUI[] DayStamps;
	public Color Color_Highlighted;
	public Color Color_Future;
	public Color Color_Active;
	public Color Color_Done;

	// Looked up when used: the view wakes before Lantalin does.
	DailyChallengeModule moduleReference { get { return Lantalin.instance.GetComponent<DailyChallengeModule>(); } }

	/// <summary>
	/// True from show until hide or OnDestroy.
	/// </summary>
	public static bool isShown{
		get;
		private set;
	}

	bool wasQuittingEnabledWhenShown;
	bool isAlive = true;

    /// <summary>
    /// starts the view
    /// </summary>
    public void initialize(){
		setRewards();
		// Removing first keeps repeated initialize calls from subscribing twice.
		DailyChallengeModule.newWordAvailableEvent -= onNewChallenge;
		DailyChallengeModule.newWordAvailableEvent += onNewChallenge;
    }
    
    /// <summary>
    /// closes the view for cleanup
    /// </summary>
    void OnDestroy(){
    	BackStack.onPressEvent -= onBackButton;
		isShown = false;
		isAlive = false;
    	CancelInvoke();
		DailyChallengeModule.newWordAvailableEvent -= onNewChallenge;
    }

    /// <summary>
    /// Creates the collected letters string by passing information from the DC manager
    /// </summary>
    public void createCollectedLettersString()
    {
        // NGUI colour markup greys the uncompleted letters, and [-] ends the colour; uppercasing
        // leaves the hex digits unchanged.
        string s = moduleReference.getCompletedLetters() + "[808080]" + moduleReference.getUnCompletedLetters();
        s += "[-]";
        collectedLetters.text = s.ToUpperInvariant();
    }

    /// <summary>
    /// Creates the price label.
    /// </summary>
    void createPriceLabel()
    {
        priceLabel.text = moduleReference.getRewardToday().ToString().ToUpperInvariant() + " COINS";
    }

    /// <summary>
    /// Sets the notification label.
    /// </summary>
    void setNotificationLabel()
    {
		if(moduleReference.isCompleted())
			notificationLabel.text = "COME BACK AND WIN:";
		else
			notificationLabel.text = "COLLECT LETTERS AND WIN:";
    }

    void onNewChallenge(string _word){
    	updateLabels();
    }

    /// <summary>
    /// Remove instance
    /// </summary>
    public void destroy(){
		// Runs only the cleanup; the GameObject itself is not destroyed here.
		if(isAlive)
        	OnDestroy();
    }

    /// <summary>
    /// Show this view
    /// </summary>
    public void show(){
		isShown = true;
		wasQuittingEnabledWhenShown = QuitConfirmation.isQuitEnabled();
		if(wasQuittingEnabledWhenShown)
			QuitConfirmation.disableQuittingWithBackButton();
		BackStack.onPressEvent -= onBackButton;
		BackStack.onPressEvent += onBackButton;
		
    	Lantalin.updateTouches = false;
		ScreenDimmer.hide();
    	NGUITools.SetActive(gameObject, true);
		updateLabels();
    	// Runs at once and then every second until CancelInvoke in hide or OnDestroy.
    	InvokeRepeating("updateTimeLeft",0f,1f);
	}

	void onBackButton(){
		if(MainMenuView.instance != null)
			MainMenuView.instance.dailyWordButtonPressed();
	}

	void updateLabels(){
		// Events that arrive while the view is hidden are ignored; show calls this again, so the
		// labels catch up then.
		if(gameObject.activeSelf){
			createCollectedLettersString();
			createPriceLabel();
			CurrentDailyChallenge = moduleReference.getDaysInRow();
			setDaysCompleted(moduleReference.getDaysInRow());
			setNotificationLabel();
		}
	}

	void updateTimeLeft(){
		// Once today's word is done, each tick replaces the letters label, so the countdown reads
		// as the wait for the next challenge.
		if(moduleReference.isCompleted()){
			showTimeleft();
		}
		timeLeft.text = moduleReference.timeLeft().ToUpperInvariant();
	}

	void showTimeleft(){
		collectedLetters.text = "NEXT CHALLENGE IN";
	}
    
    /// <summary>
    /// Hide this view, not destroy. Do not add twin to hide()
    /// </summary>
    public void hide(){
		BackStack.onPressEvent -= onBackButton;
		isShown = false;
		Lantalin.updateTouches = true;
		ScreenDimmer.show();
    	NGUITools.SetActive(gameObject, false);
    	CancelInvoke();
    	if(wasQuittingEnabledWhenShown)
    		QuitConfirmation.enableQuittingWithBackButton();
    }

    /// <summary>
    /// Sets the rewards.
    /// </summary>
    void setRewards()
    {
        for (int i = 0; i < DayStamps.Length; i++)
        {
            // Stamp i takes prices[i], so prices needs at least as many entries as DayStamps.
            DayStamps[i].MyReward_Label.text = DailyChallengeModule.prices[i].ToString() + " COINS";   
        }
    }
    
    /// <summary>
    /// With five stamps and three days in a row, stamps 0-2 are complete, 3 is active and 4 is
    /// future. If today is already completed the count drops to two, making stamp 2 active. Counts
    /// of five or more mark every stamp complete, then set the last one active again.
    /// </summary>
    void setDaysCompleted(int _completedDays){
		if(moduleReference.isCompleted())
			_completedDays--;
    	if(_completedDays < 0)
    		_completedDays = 0;
		
        for (int i = 0; i < DayStamps.Length; i++){
            if (i < _completedDays)
				DayStamps[i].setComplete();
            else if (i == _completedDays)
				DayStamps[i].setActive();
            else
                DayStamps[i].setInActive();
        }
        
        // take one and return last
        if(_completedDays >= DayStamps.Length)
        	DayStamps[DayStamps.Length-1].setActive();
    }
    
    
    /// <summary>
    /// updates information of completed daily challenges 
    /// </summary>
    void DailyChallengeCompleted()
    {
        // CurrentDailyChallenge must lie in 0..Length-1. Below the last stamp it wins the current
        // stamp and moves the active marker on; on the last stamp it plays the final-day win.
        if (CurrentDailyChallenge < DayStamps.Length - 1)
        {
            DayStamps[CurrentDailyChallenge].ThisChallenge_YouWon();
            CurrentDailyChallenge++;
            DayStamps[CurrentDailyChallenge].ThisChallenge_IsActive();
        }
        else
        {
            DayStamps[CurrentDailyChallenge].ThisChallenge_YouWon_FINALDAY();
        }

        for (int i = 0; i < DayStamps.Length; i++)
        {
            // The stamp just before the current one is skipped here, so a stamp just won finishes
            // its own delayed change to done.
            if (i < CurrentDailyChallenge - 1)
                DayStamps[i].ThisChallenge_HasBeenDone();
            else if (i > CurrentDailyChallenge)
                DayStamps[i].ThisChallenge_IsInTheFuture();
        }
    }

    /// <summary>
    /// Resets the stamps after a missed daily challenge.
    /// </summary>
    void DailyChallengeMissed()
    {
        // Returns to the first stamp: it becomes active, and every later stamp shows as future.
        CurrentDailyChallenge = 0;

        for (int i = 1; i < DayStamps.Length; i++)
        {
            DayStamps[i].ThisChallenge_IsInTheFuture();
        }

        DayStamps[0].ThisChallenge_IsActive();
    }
}

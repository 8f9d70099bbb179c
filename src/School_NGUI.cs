/*
 * Root of the menu UI. Awake publishes this object and its serialized views into static instance
 * slots on their classes, so other code reaches them without references. Awake also finds the UI
 * camera, adds a RoomPackView to the room-pack root and initializes the daily challenge view.
 * Start hides every panel. The show and hide methods tie coin-view visibility to the global game
 * state. OnDestroy destroys the whole parent hierarchy and clears the statics.
 */
using UnityEngine;

public class School_NGUI : MonoBehaviour
{
    static Camera NGUI_camera;

    [SerializeField]
    MissionsView missionsView;
    [SerializeField]
    CoinView coinViewFull, coinViewNoDoubler, coinViewNoIAP;
    [SerializeField]
    IAPView iapView;
    [SerializeField]
    UpgradeView upgradeView;

    //dim and flash screen effect
    [SerializeField]
    ScreenDimmer screenDimmer;
    [SerializeField]
    ScreenFlasher screenFlasher;
    [SerializeField]
    ScreenBorderFlasher screenBorderFlasher;

    [SerializeField]
    CoinDoublerTrialView coinDoublerTrialView;

    [SerializeField]
    ShopTutorialView shopTutorialView;

    [SerializeField]
    Color labelColorActive, labelColorDisabled;
    int[] MissionStates;
 
    [SerializeField]
    MenuBackButton                  backButton;         
    [SerializeField]
    MenuForwardButton               forwardButton;
    [SerializeField]
    GearShopTabs                    gearShopTabs;
    [SerializeField]
    GameObject RoompacksRoot;
    [SerializeField]
    DailyChallenge_NGUI dailyWordView;
    [SerializeField]
    MuteButton muteButtonInstance;
    [SerializeField]
    ReplayVideoButton replayButtonInstance;
    [SerializeField]
    RecordingToggleButton recordingToggleButtonInstance;
    [SerializeField]
    IAPMegaPartyButton megaPartyButtonInstance;
    [SerializeField]
    IAPSpeedBootsButton speedBootsButtonInstance;

    public static School_NGUI instanceObject { get; private set; }
    public RoomPackView roompackController { get; private set; }
    public IAPSpeedBootsButton getSpeedBootsButtonInstance() { return speedBootsButtonInstance; }
    public IAPMegaPartyButton getMegaPartyButtonInstance() { return megaPartyButtonInstance; }
    public MuteButton getMuteButtonInstance() { return muteButtonInstance; }
    public ReplayVideoButton getReplayButtonInstance() { return replayButtonInstance; }
    public RecordingToggleButton getRecordingToggleButtonInstance() { return recordingToggleButtonInstance; }
    void Awake()
    {
        instanceObject = this;
        // The search starts at the parent, so the camera can sit under a sibling object rather
        // than under this one.
        NGUI_camera = transform.parent.GetComponentInChildren<Camera>();

        // The component is added at runtime rather than serialized, and it must get its colors
        // before any Show or Hide call.
        roompackController = RoompacksRoot.AddComponent<RoomPackView>();
        roompackController.setColors(labelColorActive, labelColorDisabled);
        CoinView.instanceFull = coinViewFull;
        CoinView.instanceNoDoubler = coinViewNoDoubler;
        CoinView.instanceNoIAP = coinViewNoIAP;

        GearShopTabs.instance = gearShopTabs;
        IAPView.instance = iapView;
        UpgradeView.instance = upgradeView;

        ScreenDimmer.instance = screenDimmer;
        ScreenFlasher.instance = screenFlasher;
        ScreenBorderFlasher.instance = screenBorderFlasher;

        CoinDoublerTrialView.instance = coinDoublerTrialView;

        ShopTutorialView.instance = shopTutorialView;

        dailyWordView.initialize();
    }
	// Use this for initialization
	void Start ()
    {
        // This runs in Start, after Awake has created roompackController, which HideAll uses
        // without a null check.
        HideAll();
    }

    /// <summary>
    /// Both static getters dereference instanceObject, so calling them when no instance is alive or
    /// after OnDestroy throws a NullReferenceException.
    /// </summary>
    public static MenuBackButton getBackButtonCachedInstance()
    {
        return instanceObject.backButton;
    }
    public static MenuForwardButton getForwardButtonCachedInstance()
    {
        return instanceObject.forwardButton;
    }
    public static Camera getCamera()
    {
        return NGUI_camera;
    }
    #region Public
    public void MissionCompleted(int _missionNumber)
    {
        AudioController.Play("ButtonPress");
        missionsView.setMissionState(_missionNumber, true);
    }
    public void HideAll()
    {
        // Each panel is hidden only if its class reports it shown; the room packs are always
        // hidden.
        if (MissionsView.isShown) { HideMissions(); }
        if (DailyChallenge_NGUI.isShown) { HideDailyWordView(); }
        roompackController.Hide();
    }
    public void HideRoompacks()
    {
        roompackController.Hide();
    }
    public void ShowRoompacks()
    {
        roompackController.Show();
    }
    public void HideMissions()
    {
        // The coin view stays up when missions close in the Menu state and is hidden in any other
        // state.
        if (Lantalin.instance.state != LantalinState.Menu) { CoinView.hide(); }
        missionsView.hide();
    }
    public void ShowMissions()
    {
        // Opening missions shows coins in any state except Game; the mission states are refreshed
        // before the view appears.
        if (Lantalin.instance.state != LantalinState.Game)
        {
            CoinView.show();
        }
        updateMissionsView();
        missionsView.show();
    }
    public void HideDailyWordView()
    {
        dailyWordView.hide();
    }
    public void ShowDailyWord()
    {
        dailyWordView.show();
    }
    public void updateMissionsView() { missionsView.updateMissionStates(); }
    
    void OnDestroy()
    {
        if(dailyWordView != null)
        {
            dailyWordView.destroy();
        }
        // Touch updates are switched back on in case a confirmation dialog disabled them and never
        // closed.
        Lantalin.updateTouches = true;
        // instanceObject is this object, so this destroys the whole parent hierarchy, including
        // the camera found in Awake; the statics are then nulled.
        Destroy(instanceObject.transform.parent.gameObject);
        NGUI_camera = null;
        instanceObject = null;
    }
    #endregion
}

/// <summary>
/// Screens the game can be in, most of them with matching enter and exit PEvent values.
/// </summary>
public enum LantalinState
{
    Splash,
    Menu,
    Shop,
    Game,
    QuitConfirmation,
    LevelSelection,
    FreeTrialDisplay,
    RoomPackSelection,
    BoostSelection,
    PostGame,
    IAPStore
}

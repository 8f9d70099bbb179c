/// <summary>
/// Keeps a single static, id-indexed table of T2DSpriteFrame values. The int constants name the
/// slots, setFrames fills part of the table with fixed frames, and getFrame reads them back.
/// Nothing fills the table on its own, so setFrames or setFrame calls must run before a lookup
/// returns anything but the array's default element. All state sits in one shared array, so any
/// caller's setFrame changes the entry every other caller then reads.
/// </summary>
public static class T2DSpriteFrames
{
    /// <summary>
    /// The array has 100 slots while the named ids run from 1 to 72. Slot 0 and slots 73 to 99 keep
    /// their default value unless setFrame writes them. An id of 100 or more, or a negative id,
    /// throws IndexOutOfRangeException on both read and write.
    /// </summary>
    public static T2DSpriteFrame[] m_frames = new T2DSpriteFrame[100];

	/// <summary>
	/// Each id is an index into m_frames, not a count. Ids must stay unique and below the array
	/// length, because two names with the same value would share one slot.
	/// </summary>
	public const int DiscBackground						= 1;
	public const int DiscOrnament						= 2;

	public const int DiscWingLeft						= 3;
	public const int DiscWingRight						= 4;

	public const int DiscButtonLeaderboards				= 5;
	public const int DiscButtonAchievements				= 6;

	public const int Background							= 7;
	public const int BackgroundGradientOut				= 8;
	public const int BackgroundSolid					= 9;
	public const int BackgroundSunshine					= 10;
	public const int BackgroundGradientIn				= 11;

	public const int MenuLogo							= 12;
	public const int SplashLogo							= 13;
	public const int ScreenBorder						= 14;

	public const int PauseMiniButton					= 15;
	public const int BackMiniButton						= 16;
	public const int PlayButton							= 17;
	public const int RestartButton						= 18;

	public const int QuitButton							= 19;
	public const int ShopContainer						= 20;
	public const int PlayMiniButton						= 21;
	public const int CloseButton						= 22;

	public const int ButtonSoundOn						= 23;
	public const int ButtonSoundOff						= 24;

	public const int ButtonValvorioMenu					= 25;
	public const int VisitFacebook						= 26;

	public const int VisitMoreGames						= 27;
	public const int VisitYoutube						= 28;

	public const int RestorePurchaces					= 29;
	public const int VisitPromo							= 30;

	public const int BuzzBuyButtonSelected				= 31;
	public const int BuzzBuyButton1						= 32;
	public const int BuzzBuyButton2						= 33;
	public const int BuzzBuyButton3						= 34;

	/// <summary>
	/// setFrames gives no frame to ids 55 to 64, nor to 28, 31 to 38, 43 to 46, 67 or 68. getFrame
	/// returns the default element for these unless setFrame is called with them.
	/// </summary>
	public const int BuzzBuyButton4						= 35;
	public const int buyCoinsButton1					= 36;
	public const int buyCoinsButton2					= 37;
	public const int buyCoinsButton3					= 38;

	public const int OpenStoreKit						= 39;
	public const int StickerHighscore					= 40;
	public const int StickerSale25						= 41;
	public const int StickerSale50						= 42;

    public const int NotificationCenter                 = 43;
    public const int CanopicJar                         = 44;
    public const int Scarab                             = 45;
    public const int GameCenterButton                   = 46;
	public const int CoinDoublerButton					= 47;
	public const int BuyCoinsButton                     = 48;
	public const int CoinDoublerBackground              = 49;
	public const int CoinsTextBackground                = 50;
	public const int AddCoinsButtonBackground           = 51;
    public const int AddCoinsCoinBackground             = 52;

    public const int MoveJoystick                       = 53;
    public const int AttackButton                       = 54;
    public const int LightBlade                         = 55;
    public const int Bat                                = 56;
    public const int GolfClub                           = 57;
    public const int Hammer                             = 58;
    public const int Katana                             = 59;

    public const int LightBlade_stroke                  = 60;
    public const int Bat_stroke                         = 61;
    public const int GolfClub_stroke                    = 62;
    public const int Hammer_stroke                      = 63;
    public const int Katana_stroke                      = 64;

    public const int TabSelected                        = 65;
    public const int TabDeselected                      = 66;

    public const int GaugeBackground                    = 67;
    public const int GaugeFill                          = 68;

    public const int CoinMagnetButton                   = 69;

    public const int CoinMagnetIcon                     = 70;

    public const int GSignIn                            = 71;
    public const int GPGSButton                         = 72;

    /// <summary>
    /// Stores the frame without checks. A later call with the same id overwrites the earlier frame,
    /// so the last write wins.
    /// </summary>
    public static void setFrame( int _id , T2DSpriteFrame _frame )
    {
    	m_frames[ _id ] = _frame;
    }

	/// <summary>
	/// Reads the slot directly. It does no range check beyond the array's own and does not fall
	/// back for an unset id.
	/// </summary>
	public static T2DSpriteFrame getFrame( int _frame )
	{
		return m_frames[ _frame ];
	}

	/// <summary>
	/// Each id owns its own slot, so the order of these calls does not affect the result. Calling
	/// this again rebuilds every listed entry with newly constructed frames and leaves the other
	/// slots as they were.
	/// </summary>
	public static void setFrames()
	{
		// Each frame is built from four integer values. Editing them changes only the slot named
		// in that call.
		setFrame( DiscOrnament , new T2DSpriteFrame( 0,524,484,500 ) );
		setFrame( ScreenBorder , new T2DSpriteFrame( 485,922,1536,102 ) );
		
		setFrame( MenuLogo , new T2DSpriteFrame( 0,91,781,227 ) );
		// SplashLogo gets exactly the same four values as MenuLogo, so the two ids show the same
		// frame data but can still be replaced separately.
		setFrame( SplashLogo , new T2DSpriteFrame( 0,91,781,227 ) );
		setFrame( ShopContainer , new T2DSpriteFrame( 782,91,738,227 ) );
		
		setFrame( DiscBackground , new T2DSpriteFrame( 928,424,408,156 ) );
		setFrame( DiscWingLeft , new T2DSpriteFrame( 0,319,463,204 ) );
		setFrame( DiscWingRight , new T2DSpriteFrame( 473,319,463,204 ) );
		
		setFrame( DiscButtonLeaderboards , new T2DSpriteFrame( 741,532,121,67 ) );
		setFrame( DiscButtonAchievements , new T2DSpriteFrame( 1399,815,58,106 ) );
		
		setFrame( RestorePurchaces , new T2DSpriteFrame( 928,324,409,99 ) );
		setFrame( VisitFacebook , new T2DSpriteFrame( 1337,481,371,99 ) );
		
		setFrame( VisitMoreGames , new T2DSpriteFrame( 1338,383,370,97 ) );
		// VisitPromo repeats VisitMoreGames' values, so the two entries are identical until one is
		// overwritten.
		setFrame( VisitPromo , new T2DSpriteFrame( 1338,383,370,97 ) );
		
		setFrame( StickerHighscore , new T2DSpriteFrame( 616,588,124,108 ) );
		setFrame( StickerSale25 , new T2DSpriteFrame( 988,818,110,103 ) );
		setFrame( StickerSale50 , new T2DSpriteFrame( 877,818,110,103 ) );
		
        setFrame( AttackButton , new T2DSpriteFrame( 618,697,129,128 ) );
        setFrame( MoveJoystick , new T2DSpriteFrame( 1521,581,343,340 ) );
		
		setFrame( RestartButton , new T2DSpriteFrame( 998,711,104,106 ) );
		
		setFrame( TabSelected , new T2DSpriteFrame( 1338,324,221,58 ) );
		setFrame( TabDeselected , new T2DSpriteFrame( 485,529,221,58 ) );
	
		setFrame( PlayMiniButton , new T2DSpriteFrame( 524,674,55,55 ) );
		setFrame( PlayButton , new T2DSpriteFrame( 1103,815,104,106 ) );
		setFrame( QuitButton , new T2DSpriteFrame( 1103,708,104,106 ) );
		setFrame( ButtonSoundOn , new T2DSpriteFrame( 1304,825,94,96 ) );
		setFrame( ButtonSoundOff , new T2DSpriteFrame( 1304,728,93,96 ) );
		
		// MONO GRADIENTS FOR BACKGROUND
		setFrame( Background , new T2DSpriteFrame( 0,1,1024,768 ) );
		// The background variants each get their own id, so a screen can switch between them by id
		// alone, without knowing their values.
		setFrame( BackgroundSolid , new T2DSpriteFrame( 749,729,127,96 ) );
		setFrame( BackgroundGradientOut , new T2DSpriteFrame( 741,600,128,96 ) );
		setFrame( BackgroundSunshine , new T2DSpriteFrame( 1115,611,113,96 ) );
		setFrame( BackgroundGradientIn , new T2DSpriteFrame( 870,632,127,96 ) );

        setFrame( CoinDoublerButton , new T2DSpriteFrame( 1398,775,107,39 ) );
        setFrame( CoinMagnetButton , new T2DSpriteFrame( 1398,735,107,39 ) );

        setFrame( CoinMagnetIcon , new T2DSpriteFrame( 707,546,31,41 ) );

		setFrame( BuyCoinsButton , new T2DSpriteFrame( 877,778,73,39 ) );
		
		setFrame( OpenStoreKit , new T2DSpriteFrame( 1458,826,48,39 ) );
		setFrame( BackMiniButton , new T2DSpriteFrame( 863,527,55,55 ) );
		setFrame( PauseMiniButton , new T2DSpriteFrame( 1458,866,55,55 ) );
		setFrame( CloseButton , new T2DSpriteFrame( 1208,824,95,97 ) );
		
		setFrame( ButtonValvorioMenu , new T2DSpriteFrame( 998,638,70,71 ) );
		setFrame( CoinDoublerBackground , new T2DSpriteFrame( 1229,581,160,48 ) );
		setFrame( AddCoinsCoinBackground , new T2DSpriteFrame( 870,582,41,50 ) );
		setFrame( CoinsTextBackground , new T2DSpriteFrame( 921,582,69,50 ) );
		setFrame( AddCoinsButtonBackground , new T2DSpriteFrame( 1016,582,96,50 ) );
		
		setFrame( GSignIn , new T2DSpriteFrame( 1970,1024,78,76 ) );
        setFrame( GPGSButton , new T2DSpriteFrame( 1890,1024,80,70 ) );

	}
}

using UnityEngine;

public static class Constants {
	// init definition string
	private const string BUNDLE_ID = "valvorio.smashtheschool";
	public const string BUNDLE_ID_PREFIX = BUNDLE_ID + ".";
	
	public const string SCREEN_EFFECT_CAMERA_NAME = "ScreenEffectCamera";
	
	//This is used for local notifications
	public const string GAME_APPID = "";
	
	//This is used for promo links etc.
	public const string PROMO_APPID = "YOUR_PROMO_APP_ID";
	public const string GAME_ITUNES_WEB_URL = "http://itunes.apple.com/app/id?mt=8";
	public const string GAME_APPSTORE_URL_SHORT = "http://link.example/game";
	
	public const string GAME_NAME_FULL = "Smash the School";
	public const string CHARACTER_NAME = "Steve";
	public static readonly string NOTIFICATION_PARTYFRIDAY = CHARACTER_NAME.ToUpper()+"'S FRIDAY PARTY!";
	
	// Unlock the shop after this round ends
	public const int SHOP_UNLOCKED_ROUND_REQUIREMENT = 1;
	
	// Unlock the powerups erea after this round ends
	public const int POWERUPS_UNLOCKED_ROUND_REQUIREMENT = 1;
		
	// Unlock the coins button after this round ends
	public const int COINS_UNLOCKED_ROUND_REQUIREMENT = 1;
	
	// Unlock achievement button after the round ends
	public const int ACHIEVEMENTS_UNLOCKED_ROUND_REQUIREMENT = 1;

	// Unlock daily journey button after the round ends
	public const int DAILYREWARDS_UNLOCKED_ROUND_REQUIREMENT = 1;
	
	// Unlock valvorio menu button after the round ends
	public const int VALVORIO_MENU_UNLOCKED_ROUND_REQUIREMENT = 1;
	
	// Name of the screenshot file
	public const string SCREENSHOT_FILENAME = "smashTheSchoolShot.png";
	
	// Hour of the day when rewards become available
	public const int DAILY_REWARD_HOUR = 0;
	
	// Hour of the day when notification is shown
	public const int NOTIFICATION_HOUR = 9;
	
	// Amount of coins you get from Friday reward
	public const int FRIDAY_REWARD_AMOUNT = 1500;
	
	// Amount of coins you get from leaving the app (by linking valvorio souls/facebook)
	public const int VISIT_OUTSIDE_COIN_REWARD = 250;	
	
	// Extra points for AD reward (must be low since can give multiple times)
	public const int REWARD_AMOUNT_FROM_AD = 25;
	
		// Score multiplier. Score gets multiplied by this number when special events are happening
	public const float DEFAULT_MULTIPLIER = 1f;
	public const float FRENZY_MULTIPLIER = 2f;
	
		// After combo has ended, # of seconds before the score multiplier goes to minimum again
	public const float FRENZY_BUILDUP_TIMEOUT = 3.3f;
	
		// When combo starts, how many seconds of frenzy there are
	public const float FRENZY_DURATION = 8f;
	
	public const float MULTIPLIER_NO_COMBO = 1f;
	public const float MULTIPLIER_MEGA_COMBO = 2;
	public const float MULTIPLIER_EPIC_COMBO = 3;
	
		// Mostly used for shit in menu that needs some number for this
	public const string MAX_RANKING_STRING = "9999+";
	
	// Tweets/emails:
	public const string TWEET_HASHTAG = "#smashtheschool";
	public const string TWEET_ACHIEVEMENT_START = "Woohoo! I'm ";
	public const string TWEET_ACHIEVEMENT_END = " in " + GAME_NAME_FULL + "! "+GAME_APPSTORE_URL_SHORT + " " + TWEET_HASHTAG;
	public const string TWEET_HIGHSCORE_START = "Woohoo! I scored ";
	public const string TWEET_HIGHSCORE_END = " in " + GAME_NAME_FULL + "! Can you beat that? " + GAME_APPSTORE_URL_SHORT + " " + TWEET_HASHTAG;
	public const string EMAIL_FEEDBACK_ADDRESS = "feedback@studio.example";
	public const string EMAIL_FEEDBACK_TITLE = "Dear " + CHARACTER_NAME;
	public const string EMAIL_FEEDBACK_BODY = "";
	public const string EMAIL_NOT_SETUP_ERROR_TITLE = "Wham!";
	public const string EMAIL_NOT_SETUP_ERROR_MESSAGE = "Please set up your email account";
	public const string EMAIL_NOT_SETUP_ERROR_ACCEPT = "Okay";
	public const string EMAIL_FRIEND_TITLE = "Meet you at " + GAME_NAME_FULL + " leader boards?";
	public const string EMAIL_FRIEND_BODY = "Are you ready for a little " + GAME_NAME_FULL + " competition?" +
					"\n\nIt takes only one minute play and it's free to download!\n\n" + GAME_ITUNES_WEB_URL +
					"\n\nIn "+GAME_NAME_FULL+" you get to vent your rage by smashing the office with various weapons.\nFor iPhone and iPad.";
	
	public const string REWARD_MESSAGE_APPSTORE = "THANKS FOR VISITING";
	public const string REWARD_MESSAGE_EMAIL = "THANKS!";
	public const string REWARD_MESSAGE_YOUTUBE = "THANKS FOR VISITING";

	// Position of the slightly slimmer menu text on the right
	public static readonly Vector3 RIGHT_WING_TEXT_POSITION = new Vector3(290, -15f, 0f);
	
	public static readonly Vector3 POSITION_SHOP_CONTAINER = new Vector3(2f, -235f, 0);
	public static readonly Vector3 POSITION_CONTAINER_BUTTON = new Vector3( 0f, -281f, 0f);
	
	// Texts that tell you something about the game round
	public const string COUNTDOWN_START_TEXT = "SMASH THE SCHOOL";
	public const string COUNTDOWN_START_TEXT_PRINTER_JAM = "DESTROY PRINTERS";
	public const string COUNTDOWN_MIDDLE_TEXT_NORMAL = "MAKE HIGHSCORE";
	public const string COUNTDOWN_MIDDLE_TEXT_ENDLESS = "NO TIME LIMIT";
	public const string COUNTDOWN_MIDDLE_TEXT_CAR = "MAKE RECORD TIME";
	public const string COUNTDOWN_MIDDLE_TEXT_POINTLESS = " JUST RELAX";
	public const string COUNTDOWN_CAR_START_TEXT = "SMASH THE CAR";
	public const string COUNTDOWN_FINISHING_TEXT = "GET READY";
	
	public static readonly string[] TUTORIALTEXT = {
		"SMASH STUFF",
	};

	public const string SYMBOLS_LARGE =
"A B C D E F G H I J K L\n\n" +
"M N O P Q R S T U V W X Y Z\n\n" +
"1 2 3 4 5 6 7 8 9 0 . , - $\n\n" +
": ! ? + *";
	
	public const int FANFARE_INT_COINS = 3;
	public const int FANFARE_INT_HIGHSCORE = 5;
	
	// When player status is rich
	public const int RICH_VALUE = 125;
	
	// To control which screen will be shown
	public const int SCREEN_INT_MAIN = 0;
	public const int SCREEN_INT_ACHIEVEMENTS = -1;
	public const int SCREEN_INT_LEADERBOARDS = 1;
	
	// Priorities for effects table. Bigger number gets shown upon collisions
	public const int EFFECT_PRIORITY_DEFAULT = 1;
	public const int EFFECT_PRIORITY_COMBO = 2;
	public const int EFFECT_PRIORITY_POWERUP = 3;
	
	// ID of the first tutorial user can get when playing
	public const int TUTORIAL_FIRST = 1;
	
	// For the boost addition
	public const int BOOST_TIME_ADDITION = 5;
	
	public const float UPGRADE_EXTRA_DURATION_PER_LEVEL = 0.5f;
}

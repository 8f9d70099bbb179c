/// <summary>
/// Names the keys under which game state is stored, and maps boost and upgrade enums to their keys.
/// The key strings are the stored names, so changing one stops earlier saved values from being
/// found under it. getCurrentMissionSet reads the completed-set count through SaveManager and turns
/// it into a one-based set number.
/// </summary>
public static class DataKeys {
	
	/// <summary>
	/// Built at compile time from the bundle prefix, so it reads as the bundle id, a dot, then
	/// achievement.
	/// </summary>
	public const string ACHIEVEMENT_ID_COMMON_PREFIX = Constants.BUNDLE_ID_PREFIX + "achievement";

	// Data keys
	public const string HIGHSCORE = "HighScore";
	public const string COINS = "Coins";
	public const string AUDIO_MUTED = "AudioMute";
	
	public const string LAST_GAME_SCORE = "LastScore";
	public const string LAST_GAME_COINS = "LastCoins";
	public const string ROUND_COUNT = "RoundCount";
	public const string TOTAL_COINS_COLLECTED = "TotalCoins";
	
	/// <summary>
	/// The stored names here differ from the constant names; code refers to them by the constant,
	/// while the saved data is keyed by the string.
	/// </summary>
	public const string LAST_VISIT_TIME = "LastRewardTime";
	public const string EARLIEST_REWARDABLE_RETURN_TIME = "NextRewardTime";
	public const string CONSECUTIVE_DAYS_PLAYED = "DaysInARow";
	
	public const string TUTORIALS_COMPLETE_REWARDED = "TutorialsRewarder";
	
	public const string ALL_POWERUPS_UNLOCKED = "AllPowerUpsUnlocked";
	public const string COIN_DOUBLER_ENABLED = "Coindoubler";
	
	/// <summary>
	/// Separate key from COIN_DOUBLER_ENABLED, so the free and bought doubler flags are stored
	/// apart.
	/// </summary>
	public const string COIN_DOUBLER_FREE_ENABLED = "Coindoubler_free";
	
	// Store the current selected accessory
	public const string SELECTED_ACCESSORY = "AcessoryName";
	
	// Remove ads from banner and use "infinite" time betweeb call for interstitial
	public const string ADS_REMOVED = "adsRemoved";
	
	// Did we give login reward already
	public const string LOGIN_REWARD_RECEIVED = "fbLoginOneTime";
	
	// How many times the app has booted
	public const string BOOT_COUNT = "boots";
	
	// Daily challenge stuff
	public const string DAILY_CHALLENGE_DATE = "daily_date";
	public const string DAILY_CHALLENGE_COLLECTED = "daily_collected";
	public const string DAILY_CHALLENGE_RANDOM_ROOT = "dc_rand";
	public const string DAILY_CHALLENGE_WORD = "dc_word";
	public const string DAILY_CHALLENGE_CUMULATIVE_COUNT = "dc_cumulative";
	
	// Boosts
	public const string BOOST_ENDBLAST = "endBlast";
	public const string BOOST_ADDTIME = "addTime";
	public const string BOOST_SCOREMULTIPLIER = "scoreMultiplier";
	/// <summary>
	/// Gives the key for a boost's stored state; a boost type with no case here returns null, so
	/// callers get no key for it.
	/// </summary>
	public static string getKeyForBoostState(BoostType _boost) {
		switch(_boost) {
			case BoostType.EndBlast:
				return BOOST_ENDBLAST;
			case BoostType.ExtraMultiplier:
				return BOOST_SCOREMULTIPLIER;
			case BoostType.ExtraTime:
				return BOOST_ADDTIME;
		}
		return null;
	}
	
	public const string BOOST_USES_ENDBLAST = "bEndTotal";
	public const string BOOST_USES_ADDTIME = "bTimeTotal";
	public const string BOOST_USES_SCOREMULTIPLIER = "bScoreTotal";
	/// <summary>
	/// Same mapping for the per-boost use counters; unmatched types also return null.
	/// </summary>
	public static string getKeyForBoostUsesCount(BoostType _boost) {
		switch(_boost) {
			case BoostType.EndBlast:
				return BOOST_USES_ENDBLAST;
			case BoostType.ExtraMultiplier:
				return BOOST_USES_SCOREMULTIPLIER;
			case BoostType.ExtraTime:
				return BOOST_USES_ADDTIME;
		}
		return null;
	}
	
	// Upgrades
	public const string UPGRADE_MAGNET = "PowMagnet";
	public const string UPGRADE_DISCO = "PowDisco";
	public const string UPGRADE_SPEED = "PowSpeed";
	public const string UPGRADE_FREEZE = "PowFreeze";
	public const string UPGRADE_TIME = "PowTime";
	/// <summary>
	/// Maps each powerup type to its upgrade level key; ExtraTime uses the PowTime key, and any
	/// other type returns null.
	/// </summary>
	public static string getKeyForUpgrade(PowerupType _upgrade) {
		switch(_upgrade) {
			case PowerupType.Magnet:
				return UPGRADE_MAGNET;
			case PowerupType.Disco:
				return UPGRADE_DISCO;
			case PowerupType.Speed:
				return UPGRADE_SPEED;
			case PowerupType.Freeze:
				return UPGRADE_FREEZE;
			case PowerupType.ExtraTime:
				return UPGRADE_TIME;
		}
		return null;
	}
	
	// Weekly missions
	public const string MISSIONSETS_COMPLETED = "SetsCompleted";
	public const string MISSIONSET_SERIALIZED_STATE = "MissionData";
	/// <summary>
	/// One-based: no completed sets, or a stored count of zero or below, gives set 1; two completed
	/// sets give 1 + 2 = 3.
	/// </summary>
	public static int getCurrentMissionSet() {
		int setsCompleted = SaveManager.loadValueInt(MISSIONSETS_COMPLETED);
		int setNumber = 1;
		if (setsCompleted > 0) {
			setNumber = 1 + setsCompleted;
		}
		return setNumber;
	}
	
	public const string WEAPON_DATA_SERIALIZED = "weapondata";
	
	public const string MISSION_BUG_APOLOGY_GIFTED = "MissionBugGift";
	
	// Outfits
	public const string OUTFITS_UNLOCKED = "Outfits";
	public const string OUTFIT_SELECTED = "OutfitNow";
	
	// Optimize related stuff
	public const string TARGET_OPTIMIZE_TIER = "opt";
	
	// FRENZY BONUS STATE
	public const string FRENZY_BONUS_ENABLED = "frzb";
	
	// WEAPON SPEED BOOST STATE
	public const string SPEED_BOOST_ENABLED = "wsm";
}

/*
 * The player's outfits: the unlocked ones as bits of DataKeys.OUTFITS_UNLOCKED (the default
 * outfit is always unlocked) and the one worn in DataKeys.OUTFIT_SELECTED.
 */
public static class PlayerOutfit
{
	public static CharacterOutfit getCurrentOutfit()
	{
		return (CharacterOutfit)SaveManager.loadValueInt( DataKeys.OUTFIT_SELECTED );
	}

	public static void unlockOutfit( CharacterOutfit _outfit )
	{
		SaveManager.saveValue( DataKeys.OUTFITS_UNLOCKED, SaveManager.loadValueInt( DataKeys.OUTFITS_UNLOCKED ) | ( 1 << (int)_outfit ) );
	}

	public static void setOutfit( CharacterOutfit _outfit )
	{
		SaveManager.saveValue( DataKeys.OUTFIT_SELECTED, (int)_outfit );
	}

	public static bool isOutfitUnlocked( CharacterOutfit _outfit )
	{
		return _outfit == CharacterOutfit.DEFAULT || ( SaveManager.loadValueInt( DataKeys.OUTFITS_UNLOCKED ) & ( 1 << (int)_outfit ) ) != 0;
	}
}

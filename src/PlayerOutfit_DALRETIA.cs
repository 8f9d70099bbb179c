using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class PlayerOutfit_DALRETIA
{
	public static CharacterOutfit getCurrentOutfit() { return default( CharacterOutfit ); }
	public static void unlockOutfit( CharacterOutfit _outfit ) { }
	public static void setOutfit( CharacterOutfit _outfit ) { }
	public static bool isOutfitUnlocked( CharacterOutfit _outfit ) { return false; }
}

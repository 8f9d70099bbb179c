/*
 * Builds a weapon-type-to-name table once from the WeaponCard list on the WeaponView prefab;
 * getName reads it and returns "UNKNOWN" for types not in it.
 */
using UnityEngine;
using System.Collections.Generic;
public static class WeaponManager
{
    private static bool isInitialized = false;
    private static Dictionary<WeaponType, string> names = null;

    public static void initialize()
    {
        if (isInitialized)
        {
            return;
        }
        isInitialized = true;
		
        names = new Dictionary<WeaponType, string>();
        WeaponView weaponView = ResourcesHelper.LoadPrefabComponent<WeaponView>("Views/WeaponView");
        WeaponCard[] weaponCards = weaponView.getWeaponCards();
        // Null cards are skipped; a repeated weapon type makes Dictionary.Add throw, after
        // isInitialized is already true.
        for (int i = weaponCards.Length - 1; i > -1; --i)
        {
            WeaponCard weaponCard = weaponCards[i];
            if (weaponCard != null)
            {
                names.Add(weaponCard.getWeaponType(), weaponCard.getName());
            }
        }
    }
	
    public static string getName( WeaponType _weaponType )
    {
        // initialize must run first, since names stays null until then.
        if( names.ContainsKey( _weaponType ) )
        {
            return names[_weaponType];
        }
        return "UNKNOWN";
    }
}

/*
 * Holds the chosen weapon and the number of weapons bought as static state. Both persist through
 * SaveManager as one "weapon:count" string, for example "2:3" for enum value 2 with three bought.
 */
using UnityEngine;
using System;

public static class WeaponData {
	public static WeaponType currentWeapon;
	public static int weaponsPurchased = 0;

	private const char SERIALIZATION_SEPARATOR = ':';

	public static void loadWeaponData() {
		string weaponData = SaveManager.loadValueString("weapondata", false);

		// No saved data means a fresh start: one weapon bought and NerfBat selected.
		if (string.IsNullOrEmpty(weaponData)) {
			weaponsPurchased = 1;
			currentWeapon = WeaponType.NerfBat;
		} else {
			char[] separator = new char[1] { SERIALIZATION_SEPARATOR };

			string[] elements = weaponData.Split(separator);

			if (elements.Length == 2) {
				int weapon = int.Parse(elements[0]);
				currentWeapon = (WeaponType) weapon;
				weaponsPurchased = int.Parse(elements[1]);
			} else {
				weaponsPurchased = 1;
				currentWeapon = WeaponType.NerfBat;
			}
		}
	}

	public static void saveWeaponData() {
		int weapon = (int) currentWeapon;
		string data = string.Empty + weapon + SERIALIZATION_SEPARATOR + weaponsPurchased;

		SaveManager.saveValue("weapondata", data, false);
	}
}

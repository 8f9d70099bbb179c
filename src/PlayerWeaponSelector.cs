/*
 * The player's hand: it holds one inactive model of each weapon and puts a copy of the chosen one in
 * the hand (the first model stands in for a type it has none of).
 */
using UnityEngine;

public class PlayerWeaponSelector : MonoBehaviour
{
	[SerializeField] private Weapon[] weapons = new Weapon[0];

	public Weapon addWeapon( WeaponType _type )
	{
		Weapon model = weapons[ 0 ];
		foreach( Weapon weapon in weapons )
			if( weapon.type == _type )
				model = weapon;

		GameObject copy = (GameObject)Instantiate( model.gameObject, transform.position, transform.rotation );
		copy.transform.parent = transform;
		copy.SetActive( true );
		return copy.GetComponent<Weapon>();
	}
}

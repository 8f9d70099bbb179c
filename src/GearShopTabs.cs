/*
 * The shop screen's sections (ShopState): a GearTabToggle for each switches to its section (the
 * weapon cards of WeaponView, UpgradeView, the outfit cards or the room packs) and names it on the
 * shared title. The shop opens on the section it showed last, at first the weapons.
 */
using UnityEngine;

public class GearShopTabs : MonoBehaviour
{
	public static GearShopTabs instance;

	[SerializeField] private GearTabToggle weaponsTab;
	[SerializeField] private GameObject outfitsRoot;
	[SerializeField] private GearShopSharedTitle title;

	private ShopState shownState = ShopState.Weapons;
	private WeaponView weaponView;

	void Awake()
	{
		GearTabToggle.manuallySelectedEvent -= showSection;
		GearTabToggle.manuallySelectedEvent += showSection;
		weaponsTab.setAsSelected();
	}

	void OnDestroy()
	{
		GearTabToggle.manuallySelectedEvent -= showSection;
		instance = null;
	}

	public void show()
	{
		gameObject.SetActive( true );
		showSection( shownState );
	}

	public void hide()
	{
		hideSection();
		gameObject.SetActive( false );
	}

	public void setTransientTitle( string _title )
	{
		title.setTransientTitle( _title );
	}

	private void showSection( ShopState _state )
	{
		hideSection();
		shownState = _state;
		title.setPersistentTitle( _state.ToString().ToUpperInvariant() );
		switch( _state )
		{
			case ShopState.Weapons:
				if( weaponView == null )
				{
					weaponView = WeaponView.createPrefabInstance();
				}
				weaponView.show();
				break;
			case ShopState.Upgrades:
				UpgradeView.show();
				break;
			case ShopState.Accessories:
				outfitsRoot.SetActive( true );
				break;
			case ShopState.RoomPacks:
				School_NGUI.instanceObject.ShowRoompacks();
				break;
		}
	}

	private void hideSection()
	{
		switch( shownState )
		{
			case ShopState.Weapons:
				if( weaponView != null )
				{
					weaponView.hide();
				}
				break;
			case ShopState.Upgrades:
				UpgradeView.hide();
				break;
			case ShopState.Accessories:
				outfitsRoot.SetActive( false );
				break;
			case ShopState.RoomPacks:
				School_NGUI.instanceObject.HideRoompacks();
				break;
		}
	}
}

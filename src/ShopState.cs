/// <summary>
/// Shop sections; DEFAULT is zero, so it is the value of any unassigned ShopState.
/// </summary>
public enum ShopState
{
	DEFAULT,
	Weapons,
	Upgrades,
	Accessories,
	RoomPacks
}

/// <summary>
/// Video zone kinds, where None is zero and Interstitial and V4VC follow as one and two.
/// </summary>
public enum ADCVideoZoneType
{
	None = 0,
	Interstitial = 1,
	V4VC = 2,
}

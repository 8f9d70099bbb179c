/*
 * Scales a value by distance: the enum's integer divided by 100 is the multiplier at distance 0,
 * and it rises to 1 at distance 1.
 */
using UnityEngine;

public static class Fallof {
	
	public static float getFallOffToValue(FallofType _type, float _distance, float _value)
	{
		float fall = getFallof(_type, _distance);
		
		return fall *_value;
	}
	
	public static float getFallof(FallofType _type, float distance)
	{
		// Lerp clamps distance to the range 0 to 1; for example, an enum value of 50 at distance
		// 0.5 gives 0.75.
		return Mathf.Lerp(getFallofMultiplier(_type),1,distance); 
	}
	
	public static float getFallofMultiplier(FallofType _t)
	{	
		return (int) _t / 100f;
	}
}

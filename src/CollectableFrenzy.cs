/*
 * Disco power-up pickup that forces frenzy on and shows a gold banner. The banner uses the mega
 * text when the saved frzb flag is true and the plain text otherwise, followed by the shared
 * collection and destroying itself.
 */
using UnityEngine;

public class CollectableFrenzy: PowerUpItem
{
	private const string text = "PARTY TIME";
	private const string megaText = "MEGA PARTY TIME";

	private void Awake()
	{
		powerupType = PowerupType.Disco;
	}

	public override void collect(GameObject _collector)
	{
		Frenzy.ForceFrenzyEnter();

		if (SaveManager.loadValueBool("frzb")) {
			Lantalin.dispatchEvent(new EffectTextPEventObject(PEvent.EffectText, megaText, FontColor.Gold));
		} else {
			Lantalin.dispatchEvent(new EffectTextPEventObject(PEvent.EffectText, text, FontColor.Gold));	
		}

		base.collect(_collector);
		Destroy(gameObject);
	}
}

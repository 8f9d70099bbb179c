/*
 * Boost pickup that moves to layer 23, the layer the coin magnet's sphere cast searches, one
 * second after Start. Collecting it plays a sound, shows a bouncing gold text, stores zero under
 * the saved use-count key for its boost type and destroys the object.
 */
using UnityEngine;

public class CollectableBoost: CollectableItem
{
	[SerializeField]
	private Material m_material;
	[SerializeField]
	private BoostType m_boostype;

	void Start()
	{
		base.Invoke("SetLayer", 1f);
	}

	private void SetLayer()
	{
		gameObject.layer = 23;
	}

	public override void collect(GameObject _collector)
	{
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "MysteryBoxBoostPickUp"));
		Lantalin.dispatchEvent(new EffectTextPEventObject(PEvent.EffectText, "FREE BOOST", FontColor.Gold, 1f, FAlign.CENTER, FAlign.CENTER, EffectTextStyle.Bounce, 3));	

		string boostCountKey = DataKeys.getKeyForBoostUsesCount(m_boostype);
		SaveManager.saveValue(boostCountKey, 0);

		base.collect(_collector);
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		// Cancels the pending SetLayer call, so it cannot run on a destroyed object.
		CancelInvoke();
	}

	void OnCollisionEnter(Collision collision)
	{
		//the whole gem is textured with the same texture using different tilings.
		int multiplierX = Random.Range(2, 15), multiplierY = Random.Range(5, 25);
		// Integer Random.Range excludes the upper bound, so X falls in 2..14 and Y in 5..24.
		m_material.SetTextureScale("_MainTex", new Vector2(multiplierX, multiplierY));
	}
}

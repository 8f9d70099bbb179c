/*
 * Plays a named effect at height 1, blastDelay seconds after the sibling DamagePoint raises
 * ApplyingDamage, and unsubscribes on destroy; it removes itself if there is no DamagePoint.
 */
using UnityEngine;
using System.Collections;

public class AfterBlast : MonoBehaviour {
	
	DamagePoint m_damagePoint;
	
	[SerializeField]
	string effectName = "HammerExplosion";
	[SerializeField]
	float blastDelay;
	
	void Start()
	{
		m_damagePoint = transform.GetComponent<DamagePoint>();
		if(m_damagePoint == null)
		{
			Destroy(this);
			return;
		}
			
		m_damagePoint.ApplyingDamage += blastIt;
	}

	void OnDestroy()
	{
		if(m_damagePoint != null)
		{
			m_damagePoint.ApplyingDamage -= blastIt;
		}
	}
	
	IEnumerator explode()
	{
		// The position is taken before the wait, so the effect appears where the damage happened
		// even if the object moves during the delay.
		Vector3 fixpos = transform.position;
		yield return new WaitForSeconds(blastDelay);
		fixpos.y = 1f;
		EffectLibrary.getObject( effectName, fixpos);
	}
	
	void blastIt()
	{
		StartCoroutine(explode());	
	}
}

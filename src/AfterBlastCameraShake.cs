/*
 * Shakes the camera blastDelay seconds after the sibling DamagePoint raises ApplyingDamage, and
 * unsubscribes on destroy; it removes itself if there is no DamagePoint.
 */
using UnityEngine;
using System.Collections;

public class AfterBlastCameraShake : MonoBehaviour {
	
	DamagePoint m_damagePoint;
	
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
		yield return new WaitForSeconds(blastDelay);
		CameraShake.shakeCamera();
	}
	
	/// <summary>
	/// Each damage event starts its own coroutine, so hits that overlap give separate shakes.
	/// </summary>
	void blastIt()
	{
		StartCoroutine(explode());	
	}
}

/*
 * Activates the object on each explosion and deactivates it length seconds later; each new
 * activation restarts that countdown.
 */
using UnityEngine;
using System.Collections;

public class ExploTransitionWakeUp : OneShotExplosion {

	public float length = 1f;

	public override void Activate(Vector3 _position){
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(Disable());
		base.Activate(_position);
	}

	IEnumerator Disable(){
		yield return new WaitForSeconds(length);
		gameObject.SetActive(false);
	}
}

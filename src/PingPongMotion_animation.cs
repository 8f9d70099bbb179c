/*
 * Rocks the object around its Y axis with iTween. Awake builds the arguments, and Start adds 25
 * degrees of rotation over 1 second, eased in and out and looping back and forth.
 */
using UnityEngine;
using System.Collections;

public class PingPongMotion_animation : MonoBehaviour {
	
	private float animationTime;
	private Hashtable ht_PingPong;

	// Use this for initialization
	void Awake () {
		animationTime = 1.0f;
		ht_PingPong = new Hashtable();
		ht_PingPong.Add("y",25f);
		ht_PingPong.Add("time",animationTime);
		ht_PingPong.Add("easeType",iTween.EaseType.easeInOutQuad);
		ht_PingPong.Add("looptype",iTween.LoopType.pingPong);
	}
	
	void Start () {
		PingPongMotion();
	}
	
	//pingpong motion for character rotation
	void PingPongMotion(){
		iTween.RotateAdd(this.gameObject,ht_PingPong);
	}
}

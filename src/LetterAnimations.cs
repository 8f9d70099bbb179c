/*
 * Starts a looping ping-pong wiggle on the letter object and spins the rays object at a fixed rate
 * every frame. On performance tier 1 the rays are removed instead. The tween settings live in one
 * static table that is built once and shared by every instance.
 */
using UnityEngine;
using System.Collections;

public class LetterAnimations : MonoBehaviour {
	public GameObject RaysRoot;
	private Transform raystransform;
	public GameObject LetterRoot;
	private static Vector3 direction = new Vector3(0,0,60);

	private void Awake(){
		if (TheDevice.performanceTier == 1) {
						Destroy(RaysRoot);
						RaysRoot = null;
		} else {
			raystransform = RaysRoot.transform;
		}
		createHashtable();
	}

	private static Hashtable ht_LetterLoop;
	private static void createHashtable(){
		if (ht_LetterLoop == null) {
						ht_LetterLoop = new Hashtable ();
						ht_LetterLoop.Add ("z", 10);
						ht_LetterLoop.Add ("time", .5f);
						ht_LetterLoop.Add ("easeType", iTween.EaseType.easeInOutBack);
						ht_LetterLoop.Add ("looptype", iTween.LoopType.pingPong);
		}
	}

	// Use this for initialization
	void Start () {
		iTween.RotateTo(LetterRoot, ht_LetterLoop); //sets off the wiggle animation on the letters
	}
	
	// Update is called once per frame
	void Update () {
		// RaysRoot is set to null in Awake on tier 1, so this check stops the rotation there.
		if (RaysRoot == null)return;
		// At 30 frames a second this is 2 degrees of z rotation per frame.
		raystransform.Rotate(direction * Time.deltaTime); //sets off the rotation on the light behind the menu item letters
	}
}

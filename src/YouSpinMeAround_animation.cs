/*
 * Turns a prop a full 360 degrees about y every 5 seconds with iTween, repeating forever. When
 * FloatUpAndDown is set, it also bobs the prop 0.05 local units on a one-second ping-pong (5 ×
 * 0.2). Awake builds both tween tables so that Start only has to hand them to iTween.
 */
using UnityEngine;
using System.Collections;

public class YouSpinMeAround_animation : MonoBehaviour
{
	public bool FloatUpAndDown;

	private float animationTime;
	private Hashtable ht_SpinMeAround;
	private Hashtable ht_UpDown;
	
	void Awake()
	{
		animationTime = 5f;
		ht_SpinMeAround = new Hashtable();
		ht_SpinMeAround.Add("y" , 360f);
		ht_SpinMeAround.Add("time" , animationTime);
		ht_SpinMeAround.Add("easeType" , iTween.EaseType.linear);
		ht_SpinMeAround.Add("looptype" , iTween.LoopType.loop);
		
		ht_UpDown = new Hashtable();
		ht_UpDown.Add("islocal", true);
		ht_UpDown.Add("y", 0.05f);
		ht_UpDown.Add("time", animationTime * 0.2f);
		ht_UpDown.Add("easeType", iTween.EaseType.easeInOutQuad);
		ht_UpDown.Add("looptype", iTween.LoopType.pingPong);
	}
	
	
	
	
	private void Start()
	{
		SpinMeAround();
		if (FloatUpAndDown)			UpAndDown();
	}
	
	
	
	void SpinMeAround()
	{
		iTween.RotateAdd(this.gameObject, ht_SpinMeAround);
	}
	void UpAndDown()
	{
		iTween.MoveBy(this.gameObject, ht_UpDown);
	}
}

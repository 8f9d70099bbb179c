/*
 * Holds head and jaw transforms and exposes the most recently awakened instance statically until
 * it is destroyed.
 */
using UnityEngine;

public class AvatarHead : MonoBehaviour 
{
	public Transform headTransform;
	public Transform jawTransform;

	public static AvatarHead instance
	{
		get;
		private set;
	}

	private void Awake()
	{
		instance = this;
	}
	
	private void OnDestroy()
	{
		instance = null;
	}
}

/*
 * Destroys its own game object a serialized number of seconds after it wakes.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{
	[SerializeField] private float time; //how long until destroy. 0 will be instant

	private void Awake()
	{
		Invoke("destroy", time);
	}

	private void destroy()
	{
		Destroy(gameObject);
	}
}

/*
 * Base component whose overridable die() destroys its game object by default.
 */
using UnityEngine;

public abstract class AbstractDeath : MonoBehaviour
{	
	public virtual void die()
	{
		Destroy(gameObject);
	}
}

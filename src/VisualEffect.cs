/*
 * Base effect class; Activate at a world position does nothing here.
 */
using UnityEngine;

public class VisualEffect : MonoBehaviour
{
	public virtual void Activate( Vector3 _position)
	{
		// override
	}

}

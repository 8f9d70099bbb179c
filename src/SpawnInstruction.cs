/*
 * Returns a GameObject for a given position and rotation; each implementation decides how it
 * builds that object.
 */
using UnityEngine;

public interface SpawnInstruction
{
    GameObject getObject(Vector3 position, Quaternion _rotation);
}

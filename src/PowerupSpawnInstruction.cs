/*
 * Spawn instruction that clones its stored prefab at the given position and rotation. It returns
 * null when no prefab was given.
 */
using UnityEngine;

public class PowerupSpawnInstruction : SpawnInstruction
{
	private GameObject prefab;

	public PowerupSpawnInstruction(GameObject _object)
	{
		prefab = _object;
	}

	public GameObject getObject(Vector3 _position, Quaternion rotation)
	{
		if (prefab == null) return null;

		return (GameObject)GameObject.Instantiate(prefab, _position, rotation);
	}
}

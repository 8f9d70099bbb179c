/*
 * Base for components that name the prefab that PrefabTransform.load spawns instead.
 */
using UnityEngine;

public abstract class PrefabReplacer : MonoBehaviour
{
	public abstract GameObject getPrefab();
}

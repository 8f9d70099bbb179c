/*
 * Marks where a prop prefab is spawned and later activated. load instantiates the linked prefab,
 * or the one a PrefabReplacer on it supplies, at this transform's pose, then reparents it to this
 * object's parent. activate loads on demand if nothing has been spawned yet, turns on prop
 * layering, and destroys this marker after a random 0.1 to 0.9 seconds.
 */
using System;
using UnityEngine;

public class PrefabTransform : MonoBehaviour
{
	[SerializeField] protected GameObject prefabLink;
	protected GameObject spawnedObject;
	public int targetLayer;
	protected string status;
	
	public bool isTutorialTargetable;
	
	public void setPrefabLink( GameObject _prefabLink)
	{
		prefabLink = _prefabLink;

		if( prefabLink != null)
		{
			PropLayeringObject propLayering = prefabLink.GetComponent<PropLayeringObject>();

			if( propLayering != null)
				targetLayer = propLayering.myPropLayer;
		}
	}
	
	public virtual void load( bool _isFirstRoom = false)
	{
		// Props whose target layer is 14 are skipped when TheDevice.performanceTier is 1.
		if( prefabLink == null || ( TheDevice.performanceTier == 1 && targetLayer == 14))
			return;
		
		Transform t = transform;
		
		PrefabReplacer prefabReplacer = prefabLink.GetComponent<PrefabReplacer>();
		
		// The link is overwritten with the replacement, so any later load starts from the
		// replacement prefab.
		if( prefabReplacer != null)
			prefabLink = prefabReplacer.getPrefab();
		
		if( prefabLink == null)
			return;

		spawnedObject = (GameObject)GameObject.Instantiate( prefabLink, t.position, t.rotation);
		
		Transform s = spawnedObject.transform;
		
		s.parent = t;
		s.parent = t.parent;
		
		if( _isFirstRoom)
		{
			PropLayeringObject propLayering = spawnedObject.GetComponent<PropLayeringObject>();

			if( propLayering != null)
				propLayering.activate();
		}
		if( isTutorialTargetable == true)
		{
			spawnedObject.AddComponent<PropTutorialTargetable>();
		}
	}

	public void activate()
	{
		if( spawnedObject == null)
		{
			load( true);
			prefabLink = null;
			spawnedObject = null;
			Destroy( gameObject, UnityEngine.Random.Range( 0.1f, 0.9f));
			return;
		}

		PropLayeringObject propLayering = spawnedObject.GetComponent<PropLayeringObject>();

		if( propLayering != null)
			propLayering.activate();

		prefabLink = null;
		spawnedObject = null;
		Destroy( gameObject, UnityEngine.Random.Range( 0.1f, 0.9f));
	}
}

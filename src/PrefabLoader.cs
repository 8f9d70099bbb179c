/*
 * Spawns one group of props from its PrefabTransform entries, working from last to first, and
 * reports back through loadingComplete. The coroutine spreads the loads over frames.
 * forceInstantLoad stops that coroutine, activates every entry and reports at once.
 * activateAllLoaded activates every entry and removes this component. lastLoadedIndex starts one
 * past the end and then tracks the lowest entry loaded so far.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PrefabLoader : MonoBehaviour
{
	public event System.Action<PrefabLoader> loadingComplete;

	[SerializeField] protected PrefabTransform[] prefabData;
	protected int lastLoadedIndex;
	protected string status;

	public void setPrefabTransformArray( PrefabTransform[] _dataArray)	{	prefabData = _dataArray;	}

	private static int inverseYPositionComparison( PrefabTransform _a, PrefabTransform _b)
	{
		return -yPositionComparison( _a, _b);
	}

	private static int yPositionComparison( PrefabTransform _a, PrefabTransform _b)
	{
		if( _a.transform.position.y > _b.transform.position.y)
			return 1;
		if(_a.transform.position.y < _b.transform.position.y)
			return -1;
		return 0;
	}

	//note: sorts max-to-min in-place
	public void sortPrefabTransformsByYPosition()
	{
		List<PrefabTransform> sortList = new List<PrefabTransform>( prefabData);
		// The negated comparison puts the highest y first, so the back-to-front loading pass
		// reaches the lowest props first.
		sortList.Sort( inverseYPositionComparison);
		prefabData = sortList.ToArray();
	}

	public void Awake()
	{
		lastLoadedIndex = prefabData.Length;
	}

	public virtual void activateAllLoaded()
	{
		for( int i = prefabData.Length - 1; i > -1; --i)
			prefabData[i].activate();

		Destroy(this);
	}
	
	public virtual void startDelayedLoading()
	{
		StartCoroutine( loadOneByOne());
	}
	
	public virtual void forceInstantLoad()
	{
		StopAllCoroutines();

		if( lastLoadedIndex >= prefabData.Length)
			lastLoadedIndex = prefabData.Length - 1;
		
		for( int i = prefabData.Length - 1; i > lastLoadedIndex; --i)
			prefabData[i].activate();
		
		for( int i = lastLoadedIndex; i > -1; --i)
		{
			prefabData[i].activate();
			lastLoadedIndex = i;
		}

		if( loadingComplete != null)
			loadingComplete( this);
	}

	protected void dispatchComplete()
	{
		if( loadingComplete != null)
			loadingComplete( this);
	}

	protected virtual System.Collections.IEnumerator loadOneByOne()
	{
		int lastIndex = prefabData.Length - 1;

		if( lastIndex > -1)
		{
			prefabData[lastIndex].load( false);
			lastLoadedIndex = lastIndex;

			for( int i = lastIndex - 1; i > -1; --i)
			{
				// With 7 entries, index 6 loads immediately and a frame passes before 5, 4, 2 and
				// 1, while 3 and 0 load in the same frame as the entry before them.
				if( i % 3 > 0)
					yield return null;

				prefabData[i].load( false);
				lastLoadedIndex = i;
			}
		}

		if( loadingComplete != null)
			loadingComplete( this);
	}
}

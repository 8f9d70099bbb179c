/*
 * Loads props in stages by running PrefabLoaders one at a time, from the last array entry to the
 * first. Each loader starts only after the previous one reports completion, and
 * masterLoaderComplete fires once all are done. currentLoaderIndex is the shared cursor: Awake
 * sets it to the last index, and it reaches -1 when everything has loaded. activateNow then either
 * activates the finished loaders over several frames or forces the rest in at once. Both paths end
 * by destroying this component.
 */
using UnityEngine;

public class MasterLoader : MonoBehaviour
{
	public event System.Action masterLoaderComplete;

	[SerializeField] private PrefabLoader[] loaders;
	[SerializeField] private GameObject[] nonPropObjectsToActivate;
	private int currentLoaderIndex;

	public void setAdditionalActivations( GameObject[] _nonPropObjectsToActivate)	{	nonPropObjectsToActivate = _nonPropObjectsToActivate;	}

	public void setLoaders( PrefabLoader[] _loaderArray)	{	loaders = _loaderArray;	}

	public void Awake()
	{
		currentLoaderIndex = loaders.Length - 1;
	}


	public void activateNow()
	{
		if( isCompletelyLoaded() == true)
			StartCoroutine( activateAllLoaded());
		else
			forceInstantLoad();
	}

	public bool isCompletelyLoaded()
	{
		return currentLoaderIndex == -1;
	}

	private System.Collections.IEnumerator activateAllLoaded()
	{
		for( int i = nonPropObjectsToActivate.Length - 1; i > -1; --i)
			nonPropObjectsToActivate[i].SetActive(true);
		
		for( int i = loaders.Length - 1; i > -1; --i)
		{
			// A frame passes before each index divisible by 3; with 7 loaders the breaks fall
			// before indices 6, 3 and 0.
			if( i % 3 == 0)
				yield return null;

			loaders[i].activateAllLoaded();
		}

		destroySelf();
	}

	public void startLoading()
	{
		loadNextAndWaitForCompletion();
	}
	
	private void loadNextAndWaitForCompletion()
	{
		// An empty array marks loading done and removes the component without raising
		// masterLoaderComplete.
		if( loaders.Length < 1)
		{
			currentLoaderIndex = -1;
			Debug.LogWarning( "Empty MasterLoader, no PrefabLoaders.");
			destroySelf();
			return;
		}

		PrefabLoader nextLoader = loaders[currentLoaderIndex];
		// Removing the handler before adding it keeps it from being attached twice if a loader is
		// started again.
		nextLoader.loadingComplete -= singleLoaderComplete;
		nextLoader.loadingComplete += singleLoaderComplete;
		nextLoader.startDelayedLoading();
	}
	
	private void singleLoaderComplete( PrefabLoader _completedLoader)
	{
		_completedLoader.loadingComplete -= singleLoaderComplete;
		--currentLoaderIndex;

		if( currentLoaderIndex < 0)
		{
			if( masterLoaderComplete != null)
				masterLoaderComplete();
			return;
		}

		loadNextAndWaitForCompletion();
	}

	public void forceInstantLoad()
	{
		StopAllCoroutines();

		for( int i = nonPropObjectsToActivate.Length - 1; i > -1; --i)
			nonPropObjectsToActivate[i].SetActive(true);

		PrefabLoader curLoader;
		// Loaders above the cursor have already finished loading, so they only need activating.
		for( int i = loaders.Length - 1; i > currentLoaderIndex; --i)
		{
			curLoader = loaders[i];
			curLoader.activateAllLoaded();
		}
		
		for( int i = currentLoaderIndex; i > -1; --i)
		{
			curLoader = loaders[i];
			curLoader.loadingComplete -= singleLoaderComplete;
			curLoader.forceInstantLoad();
			currentLoaderIndex = i - 1;
		}
		
		destroySelf();
	}

	private void destroySelf()
	{
		StopAllCoroutines();
		Destroy(this);
	}
}

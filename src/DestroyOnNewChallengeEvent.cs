/*
 * Destroys its game object when the daily challenge module announces a new word, and unsubscribes
 * when destroyed.
 */
using UnityEngine;

public class DestroyOnNewChallengeEvent: MonoBehaviour
{
	void Awake()
	{
		DailyChallengeModule.newWordAvailableEvent += destroyMe;
	}

	void destroyMe(string _s)
	{
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		DailyChallengeModule.newWordAvailableEvent -= destroyMe;
	}
}

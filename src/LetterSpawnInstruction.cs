/*
 * Spawn instruction that instantiates the shared 3D letter prefab and gives the Letter component
 * in its children the looked-up letter. The prefab is kept in a static field, so cacheLetterPrefab
 * must run before any getObject call.
 */
using UnityEngine;

public class LetterSpawnInstruction : SpawnInstruction
{
	private static GameObject letterPrefab;
	private string letter;

	public LetterSpawnInstruction(string _letter) 
	{
		letter = _letter;
	}

	public static void cacheLetterPrefab()
	{
		letterPrefab = (GameObject)Resources.Load("3DLetter_prefab");
	}

	public GameObject getObject(Vector3 position, Quaternion _rotation)
	{
		GameObject spawned = (GameObject)GameObject.Instantiate(letterPrefab, position, _rotation);
		
		Letter lett = spawned.GetComponentInChildren<Letter>();
		lett.MyLetter = LetterDictionary.get(letter);

		return spawned;
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// loads next scene 
/// </summary>
public class SceneLoader : MonoBehaviour {
	// Use this for initialization
	void Awake () {
	
	}
	
	void Start () {
		StartCoroutine(LoadNextCoroutine());
	}

	IEnumerator LoadNextCoroutine() {
		yield return null;
		LoadNext();
	}


	private void LoadNext () {
		Application.LoadLevelAdditive (Application.loadedLevel+1);
	}

}

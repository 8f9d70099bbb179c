using UnityEngine;
using System.Collections;

/// <summary>
/// Reloads the main scene, that is instantiated for the first time.
/// </summary>
public class ReloadMainScene : MonoBehaviour {

	void Start(){
		StartCoroutine(loader());
	}

	IEnumerator loader() {
		yield return Resources.UnloadUnusedAssets();
		Application.LoadLevel("MainScene");
	}

}

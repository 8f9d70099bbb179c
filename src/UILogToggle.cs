using UnityEngine;

public class UILogToggle : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown(UnityEngine.KeyCode.Menu) ) {
			ValvorioLogDisplay.toggleUI();
		}
	}

}

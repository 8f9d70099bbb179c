/*
 * Static Show and Hide act on whichever menu woke last. Showing activates and centres the root and
 * refreshes every boost button from saved state; hiding moves the root 1000 units down and
 * deactivates it.
 */
using UnityEngine;

public class BoostsMenu_NGUI : MonoBehaviour {
	static BoostsMenu_NGUI instanceObject = null;

	[SerializeField]GameObject BoostsRoot = null;
	[SerializeField]BoostButton[] boostButtons = null;

	/// <summary>
	/// Needs a live menu: instanceObject is null before any Awake and after OnDestroy.
	/// </summary>
	public static void Show(){
		instanceObject.ShowBoostsMenu();
	}

	public static void Hide(){
		instanceObject.HideBoostsMenu();
	}

	void Awake(){
		instanceObject = this;	
	}

	public void ShowBoostsMenu(){
		NGUITools.SetActive(BoostsRoot, true);
		BoostsRoot.transform.localPosition = new Vector3(0f,0f,0f);
		for(int i = boostButtons.Length - 1; i > -1; i--){
			boostButtons[i].refreshToggleFromSavedState();
		}
	}

	public void HideBoostsMenu(){
		BoostsRoot.transform.localPosition = new Vector3(0f,-1000f,0f);
		NGUITools.SetActive(BoostsRoot, false);
	}

	void OnDestroy(){
		instanceObject = null;
	}
}

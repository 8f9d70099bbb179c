/*
 * Hosts the weapon selection screen. It holds the colour and scale palette that each WeaponCard
 * reads when restyling, and the ordered card list whose positions set purchase order.
 * createPrefabInstance loads the prefab under the NGUI root and resets its local position and
 * scale. show and hide toggle every card together with the view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WeaponView : MonoBehaviour {
	public const string PREFAB_PATH = "Views/WeaponView";

	public Color bgSelected;
	public Color bgUnselected;
	public Color textAvailable;
	public Color textUnavailable;
	public Color weaponSelected;
	public Color weaponAvailable;
	public Color weaponUnavailable;
	public Vector3 weaponScaleUnselected;
	public Vector3 weaponScaleSelected;
	[SerializeField] UIScrollView scrollView;
	[SerializeField] List<WeaponCard> weaponCards;

	void Start() {
		UIPanel panel = scrollView.panel;
		if (panel == null) {
			panel = GetComponent<UIPanel>();
		}
		Vector4 clipRegion = panel.finalClipRegion;
		Bounds bounds = scrollView.bounds;
		// Clip size z and w are halved into extents; a zero size falls back to the full screen
		// dimension.
		float extentX = clipRegion.z == 0f ? Screen.width : clipRegion.z * 0.5f;
		float extentY = clipRegion.w == 0f ? Screen.height : clipRegion.w * 0.5f;
		// Scrolling stays on only when content spills past the horizontal clip edges. Example: a
		// clip centred at 0 with width 800 allows x from -400 to 400.
		if (bounds.min.x < (clipRegion.x - extentX) || bounds.max.x > (clipRegion.x + extentX)) {
			scrollView.contentPivot = UIWidget.Pivot.Left;
			scrollView.ResetPosition();
		} else {
			scrollView.enabled = false;
		}
	}

	public static WeaponView createPrefabInstance() {
		Transform root = GameObject.Find("NGUI Root").transform;
		GameObject prefabInstance = ResourcesHelper.LoadAndInstantiate(PREFAB_PATH);
		WeaponView weaponView = prefabInstance.GetComponent<WeaponView>();
		weaponView.transform.parent = root;
		weaponView.transform.localPosition = Vector3.zero;
		weaponView.transform.localScale = Vector3.one;
		return weaponView;
	}

	public WeaponCard[] getWeaponCards() {
		return weaponCards.ToArray();
	}

	/// <summary>
	/// Returns -1 for a card not in the list, which WeaponCard then reads as available whenever
	/// weaponsPurchased is zero or more.
	/// </summary>
	public int getIndexOf(WeaponCard _card) {
		return weaponCards.IndexOf(_card);
	}

	public void show() {
		foreach (WeaponCard weaponCard in weaponCards) {
			weaponCard.show();
		}
		NGUITools.SetActive(gameObject, true);
	}

	public void hide() {
		foreach (WeaponCard weaponCard in weaponCards) {
			weaponCard.hide();
		}
		NGUITools.SetActive(gameObject, false);
	}
}

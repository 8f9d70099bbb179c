using UnityEngine;
using System.Collections;

/// <summary>
/// Represents a item in the gearshop that is a weapon and has quite a lot of things to handle.
/// This is a poorly written mess, but let's leave it as is since WeaponManager depends heavily for the system...
/// This shouldn't be a base class, just one abstract stuff :/ 
/// </summary>
[System.Serializable]
public class GearShopWeapon : MonoBehaviour {
	
	/*
	 * Publics
	 */
	[SerializeField]
	public WeaponType weaponType;
	public string playerPresentableName; // If this class is migrated to different file, this wouldn't be needed...
	[HideInInspector]
	public string itemName; 
	[SerializeField]
	public int prize;
	[SerializeField]
	private int activatePrize;
	[SerializeField]
	private GameObject visualObject; // NOTE Short term fix: D&D the gameobject containing the actual renderer on editor inspector
	
	/*
	 * Class members
	 */
	private Renderer m_renderer;
	private Material m_material;
	private T2DString prizeTag;
	private T3DEventActionButton myButton;
	private SelectionEffect effectObject;
	private Color lockedColor = Color.black;
	private Color unlockedColor = Color.white;
	private Vector3 defaultScale = Vector3.zero;
	private float yoffset = -0.15f;
	
	/* 
	 * Constructor stuff and other magical functions
	 */
	void Awake() {
		effectObject = this.GetComponentInChildren<SelectionEffect>();
		m_renderer = visualObject.GetComponentInChildren<Renderer>(); // Renderer is pretty static, but we can't use material colors since those would change animation, too
		m_material = m_renderer.material;
		m_material.color = lockedColor;
		itemName = this.gameObject.name;
		itemName = itemName.Replace("(Clone)", string.Empty);
		effectObject.endSelected();
	}
	
	void Start () {
		myButton = this.gameObject.AddComponent<T3DEventActionButton>();
		myButton.setEvent(new WeaponPEventObject(PEvent.WeaponSelectButtonPressed, this));
		
		if (isBought()) {
			m_material.color = unlockedColor;
		}
		else {
			createPrizeTag(null, true);
		}
	}
	
	public void setScale(Vector3 _scale) {
		defaultScale = _scale;
		this.transform.localScale = _scale;
	}
	
		/*
	 * This was really badly implemented but now there's not enough time to make it good...
	 */
	private void createPrizeTag(string _text = null, bool _ignoreAnimateIn = false) {
		if (_text == null) {
			string priceStr = prize.ToString();
			int priceLength = priceStr.Length;
			if (priceLength > 4) {
				priceStr = priceStr.Substring(0, priceLength - 3);
				priceStr += "K"; // Thousand!
			}
			_text = priceStr;
		}
		T2D.safeDestroy<T2DString>(ref prizeTag);
		if (_ignoreAnimateIn) {
			Vector3 spawnPosition = Lantalin.ConvertT3DtoT2DPoint(this.transform.position + new Vector3(0f,yoffset * GearShopModule.relativeScaleFactorTM,0f));
			prizeTag = T2D.createString<T2DString>(_text , spawnPosition, 0.27f, FAlign.CENTER, FAlign.CENTER, FontColor.Gold);
		}
		else {
			StartCoroutine(tweenInText(_text));
		}
	}
	
	IEnumerator tweenInText(string _text)
	{
	   yield return new WaitForSeconds(1);
	   createAndTweentextIn(_text);
	}
	
	private void createAndTweentextIn(string _text) {
		T2D.safeDestroy<T2DString>(ref prizeTag);
		Vector3 spawnPosition = Lantalin.ConvertT3DtoT2DPoint(this.transform.position + new Vector3(0f,yoffset * GearShopModule.relativeScaleFactorTM,0f));
		prizeTag = T2D.createString<T2DString>(_text , spawnPosition, 0.27f, FAlign.CENTER, FAlign.CENTER, FontColor.Gold);
		prizeTag.tweenIn();
	}
	
	// Sets the state of this item without powwowwowowow!
	public void setBoughtSilent() {
		SaveManager.saveValue(itemName, 1);
		T2D.safeDestroy<T2DString>(ref prizeTag);
	}
	
	public int getActivationPrize() {
		if (SaveManager.loadValueInt(itemName) > 1) {
			return activatePrize;
		}
		return 0;
	}
	
	public bool isBought() {
		return SaveManager.loadValueInt(itemName) > 0;
	}
 	
 	// Buys this item
 	public void Buy() {
		T2D.safeDestroy<T2DString>(ref prizeTag);
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "WeaponUnlock"));
		if (effectObject != null) {
			effectObject.ExecuteUnlockEffect();
		}
 		this.StopAllCoroutines();
		SaveManager.saveValue(itemName, 1);
	}
	
	// Show informative stuff about one item
	public void Select() {
		// Visual stuff
		effectObject.startSelected();
		if (defaultScale == Vector3.zero) {
			defaultScale = this.transform.localScale;
		}
		this.transform.localScale = defaultScale *1.2f;
	}
	
	// Hide informative stuff about item
	public void Deselect() {
		// Visual stuff
		this.transform.localScale = defaultScale;
		effectObject.endSelected();
	}
	
	// Make sure everything is alrigh upon controller terminating
	void OnDestroy () {
		StopAllCoroutines();
		T2D.safeDestroy<T2DString>(ref prizeTag);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Represents a item in the gearshop that is an accessory for the character.
/// This kind of thing is either owned or not owned
/// </summary>
[System.Serializable]
public class GearShopAccessory : MonoBehaviour {
	
	public string playerPresentableName; // If this class is migrated to different file, this wouldn't be needed...
	public string itemName;
	
	[SerializeField]
	public int prize; // How much it costs
	[SerializeField]
	public int myIndex;
	
	/*
	 * Class members
	 */
	private Renderer m_renderer;
	private Material m_material;
	private Vector3 defaultScale;
	private T2DString prizeTag;
	
	// Button referene
	private T3DEventActionButton myButton;
	
	[SerializeField]
	private GameObject visualObject; // NOTE Short term fix: D&D the gameobject containing the actual renderer on editor inspector
	
	// Determines if item is selected. Resides in the child object...
	private SelectionEffect effectObject;
	
	private Color lockedColor = Color.black;
	private Color unlockedColor = Color.white;
	
	/*
	 * Magic functions and constructor stuff
	 */
	// Creates stuff
	void Awake() {
		effectObject = this.GetComponentInChildren<SelectionEffect>();
		m_renderer = visualObject.GetComponentInChildren<Renderer>(); // Renderer is pretty static, but if we can't use material colors since those would change animation, too
		m_material = m_renderer.material;
		m_material.color = lockedColor;
		
		if (itemName == null || itemName == string.Empty) {
			itemName = this.gameObject.name;
			itemName = itemName.Replace("(Clone)", string.Empty);
			itemName = itemName.Replace("Ui", string.Empty);
		}
		effectObject.endSelected();
	}

	void Start () {
		myButton = this.gameObject.AddComponent<T3DEventActionButton>();
		myButton.setEvent(new MessagePEventObject(PEvent.BuyAcessoryPressed, itemName));
		
		// Color if not bought
		if (isBought()) {
			m_material.color = unlockedColor;
		}
		else {
			createPrizeTag(null, true);
			m_material.color = lockedColor;
		}
	}
	
	public void setScale(Vector3 _scale) {
		defaultScale = _scale;
		this.transform.localScale = _scale;
	}
	
	private void createPrizeTag(string _text = null, bool _ignoreAnimateIn = false) {
		if (_text == null) {
			_text = "$" + prize.ToString();
		}
		T2D.safeDestroy<T2DString>(ref prizeTag);
		if (_ignoreAnimateIn) {
			Vector3 spawnPosition = Lantalin.ConvertT3DtoT2DPoint(this.transform.position + new Vector3(0f,-0.15f,0f));
			prizeTag = T2D.createString<T2DString>(_text , spawnPosition, 0.27f, FAlign.CENTER, FAlign.CENTER, FontColor.Gold);
		}
		else {
			StartCoroutine(tweenInText(_text));
		}
	}
	
	
	
	/*
	 * Public methods
	 */
	public int getPrize() {
		return prize;
	}
	
	IEnumerator tweenInText(string _text)
	{
	   yield return new WaitForSeconds(1);
	   createAndTweentextIn(_text);
	}
	
	private void createAndTweentextIn(string _text) {
		T2D.safeDestroy<T2DString>(ref prizeTag);
		Vector3 spawnPosition = Lantalin.ConvertT3DtoT2DPoint(this.transform.position + new Vector3(0f,-0.15f,0f));
		prizeTag = T2D.createString<T2DString>(_text , spawnPosition, 0.27f, FAlign.CENTER, FAlign.CENTER, FontColor.Gold);
		prizeTag.tweenIn();
	}
	
	// Sets the state of this item without powwowwowowow!
	public void setBoughtSilent() {
		SaveManager.saveValue(itemName, 1);
		T2D.safeDestroy<T2DString>(ref prizeTag);
	}
	
	
	public bool isBought() {
		return SaveManager.loadValueInt(itemName) > 0;
	}
 	
 	// Buys this item
 	public void Buy() {
		T2D.safeDestroy<T2DString>(ref prizeTag);
 		this.StopAllCoroutines();
		
		m_material.color = unlockedColor;
		ParticleSystem particles = GetComponentInChildren<ParticleSystem>();
		particles.Play();
		SaveManager.saveValue(itemName, true);
	}
	
	// Show informative stuff about one item
	public void Select() {
		// Visual stuff
		effectObject.startSelected();
		this.transform.localScale = defaultScale * 1.2f;
	}
	
	// Hide informative stuff about item
	public void Deselect() {
		// Visual stuff
		effectObject.endSelected();
		
		this.transform.localScale = defaultScale;
	}
	
	// Make sure everything is alrigh upon controller terminating
	void OnDestroy () {
		StopAllCoroutines();
		T2D.safeDestroy<T2DString>(ref prizeTag);
	}
}

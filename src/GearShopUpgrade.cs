using UnityEngine;

/// <summary>
/// Represents a generic upgrade that can be upgraded n-number of times paying a price
/// </summary>
[System.Serializable]
public class GearShopUpgrade : MonoBehaviour {
	
	public string playerPresentableName; // If this class is migrated to different file, this wouldn't be needed...
	public string itemName;
	
	[SerializeField]
	public int[] costOfLevelUp;
	
	private int myIndex;
	private int currentLevel;
	private int maxLevel;
	private T3DEventActionButton myButton;
	private T2DString priceTag;	
	private T2DString levelTag;	
	private Vector3 m_position;
	
	private Vector3 m_T2dPosition;
	
	public void setButtonIndex(int _index) {
		myIndex = _index;
	}
	
	/*
	 *  Piirrot 
	 */
	void Start () {
		maxLevel = costOfLevelUp.Length;
		
		// Save the current position and save a copy in terms of GUI coordinate
		setPosition3D(this.transform.position);
		
		if (itemName == null || itemName == string.Empty) {
			itemName = this.gameObject.name;
			itemName = itemName.Replace("(Clone)", string.Empty);
		}
		currentLevel = SaveManager.loadValueInt(itemName);

		if (currentLevel < maxLevel) {
			showPrice();
			myButton = this.gameObject.AddComponent<T3DEventActionButton>();
			myButton.setEvent(new IntPEventObject(PEvent.UpgradeButtonPressed, myIndex));
		}
		showLevel();
	}

	// Fixes the position of this object so text will appear correctly
	public void setPosition3D(Vector3 _position) {
		m_position = _position;
		m_T2dPosition = Lantalin.ConvertT3DtoT2DPoint(m_position);
	}
	
	private void showPrice() {
		T2D.safeDestroy<T2DString>(ref priceTag);
		if (currentLevel < maxLevel) {
			priceTag = T2D.createString<T2DString>("$"+getNextLevelPrice().ToString(), m_T2dPosition + new Vector3(0f, -95f, 0f), 0.27f,FAlign.CENTER,FAlign.CENTER, FontColor.Gold);
			priceTag.tweenIn();
		}
	}
	
	private void showLevel() {
		T2D.safeDestroy<T2DString>(ref levelTag);
		
		string levelText = (currentLevel < 1) ? "UPGRADE":"LEVEL " + currentLevel + "/" + maxLevel;
		levelTag = T2D.createString<T2DString>(levelText , m_T2dPosition + new Vector3(0f, -75f, 0f), 0.3f,FAlign.CENTER,FAlign.CENTER, FontColor.Silver);
		levelTag.tweenIn();
	}
	
	public int getNextLevelPrice() {
		return costOfLevelUp[currentLevel];
	}
	
	public void Buy() {
		
		if (currentLevel == maxLevel) {
			return;
		}
		
		// Level up
		currentLevel++;
		
		if(currentLevel == maxLevel) {
			T2D.safeDestroy(ref priceTag);
			if (myButton != null) {
				Destroy(myButton);
			}
		}
		
		SaveManager.saveValue(itemName, currentLevel);
		
		showLevel();
		showPrice();
		// Visual stuff
		iTween.PunchScale(this.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.7f);
		ParticleSystem particles = GetComponentInChildren<ParticleSystem>();
		particles.Play();
	}

	void OnDestroy () {
		T2D.safeDestroy(ref priceTag);
		T2D.safeDestroy(ref levelTag);
		if (myButton != null) {
			Destroy( myButton );
		}
	}
}

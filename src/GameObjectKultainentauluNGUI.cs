using UnityEngine;
using P31RestKit;

public class GameObjectKultainentauluNGUI : MonoBehaviour {

    [SerializeField] Renderer FB_taulu;

	// Use this for initialization
	void Start () {
		RandomImage();
    }

	/// <summary>
	/// Randoms the image.
	/// </summary>
	void RandomImage(){
		Texture2D To = FbImageCache.getRandom();
		if (To == null)
			return;
		FB_taulu.material.SetTexture("_MainTex",To);
	}
}

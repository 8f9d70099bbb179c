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
		Texture2D texture = FbImageCache.getRandom();
		if (texture == null)
			return;
		FB_taulu.material.SetTexture("_MainTex",texture);
	}
}

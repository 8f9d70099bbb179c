/*
 * Draws a texture as an OnGUI overlay. create spawns one GameObject per texture and stacks
 * overlays down the screen's right side using a static counter.
 */
using UnityEngine;

public class ValvorioDebugUITexture : MonoBehaviour {

	private static int instanceCount = 0;		// this is for generating viewArea

	public UnityEngine.Texture2D texture; // value set after instantiation by create()
	public Rect viewArea;
	
	public static ValvorioDebugUITexture create( Texture2D _texture ) {

		if( _texture == null ) {
			return null;
		}
		
		GameObject instance = new GameObject( _texture.name );
		ValvorioDebugUITexture uiTexture = instance.AddComponent<ValvorioDebugUITexture>();
		uiTexture.texture = _texture;

		// Each overlay is capped at a tenth of the screen per axis: a 512x512 texture on 1920x1080
		// gets 192x108.
		float w = Mathf.Min( Screen.width * 0.1f, _texture.width );
		float h = Mathf.Min( Screen.height * 0.1f, _texture.height );

		uiTexture.viewArea = new Rect( Screen.width * 0.8f, Screen.height * 0.05f + instanceCount * h, w, h );
		
		instanceCount++;
		
		return uiTexture;
	}
	
	void OnGUI() {
		if( texture == null ) {
			return;
		}

		GUI.DrawTexture( viewArea, texture );
		
	}
	
}

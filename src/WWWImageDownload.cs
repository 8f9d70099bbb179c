/*
 * Downloads an image on a temporary GameObject running a WWW coroutine, hands the texture to the
 * callback on success, then destroys that object.
 */
using System;
using System.Collections;
using UnityEngine;

public class WWWImageDownload : MonoBehaviour {
	
	public static void fetch( string _url, Action<Texture2D> _callback ) {
		
		GameObject go = new GameObject( "WWWDownload" );
		WWWImageDownload watcher = go.AddComponent<WWWImageDownload>();
		watcher.StartCoroutine( watcher.download( _url, _callback ) );
		
	}
	
	private IEnumerator download( string _url, Action<Texture2D> _callback ) {
		
		WWW www = new WWW( _url );
		yield return www;
		
		// On error the object is destroyed and the callback is never invoked.
		if( string.IsNullOrEmpty( www.error ) == false ) {
			cleanup();
			yield break;
		}
		
		_callback( www.texture );
		cleanup();
		
	}
	
	private void cleanup() {
		GameObject.Destroy( gameObject );
	}
}

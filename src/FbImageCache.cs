/*
 * Holds a static cache of textures keyed by id. cacheTexture stores each id's last-use time and
 * trims the cache when it grows past max. getCached returns a hit and refreshes that time.
 * checkCache loads a fallback texture set from Resources only while the real cache is null, and
 * getRandom serves from that set when no real texture is cached. ClearImages drops all three
 * collections, and logoutCleanup then reloads the fallback set.
 */
using UnityEngine;
using System.Collections.Generic;

public class FbImageCache : MonoBehaviour {

	//index is facebook id
	static Dictionary<string,Texture2D> cachedImages;

	static Dictionary<string,System.DateTime> lastUsed;

	public static void ClearImages() {
		lastUsed = null;
		cachedImages = null;
		dummyTextures = null;
	}

	static int max = 5;
	public static void unloadFakeCache(){
		dummyTextures = null;
	}

	public static void loadFakeCache() {
		if(dummyTextures == null) {
			Texture2D[] t2dArray = Resources.LoadAll<Texture2D>("liituTauluImagesFakeCache");
			dummyTextures = new List<Texture2D>(t2dArray);
		}
	}

	public static void checkCache(){
		if(cachedImages == null) {
			loadFakeCache();
		} else {
			unloadFakeCache();
		}
	}

	public static Texture2D getRandom() {
		// Falls back to the Resources textures when nothing real is cached, and returns null if
		// those are missing too.
		if(cachedImages == null || cachedImages.Count < 1) {
			if(dummyTextures == null || dummyTextures.Count < 1)
			    return null;
			int count = dummyTextures.Count;
			int random = Random.Range(0,count);
			return dummyTextures[random];
		}
		int _count = cachedImages.Keys.Count;
		
		// Copies the keys into an array so a random index can pick one.
		string[] keyArray = new string[_count];
		cachedImages.Keys.CopyTo(keyArray,0);
		
		string key = keyArray[Random.Range(0,_count)];
		
		return cachedImages[key];
	}

	public static void cacheTexture(string _id, Texture2D _texture){
		if(_id == null || _texture == null) 
		    return;
		createListsIfNecessary();
		
		// A duplicate id keeps its first texture but still gets its timestamp refreshed below.
		if(!cachedImages.ContainsKey(_id))
		    cachedImages.Add(_id,_texture);
		
		if(lastUsed.ContainsKey(_id))
		    lastUsed[_id] = System.DateTime.UtcNow;
		else
		    lastUsed.Add(_id,System.DateTime.UtcNow);
		
		// With max at 5, the sixth distinct id pushes the count to 6 and removes one entry.
		if(cachedImages.Keys.Count > max) 
		    removeOldest();
	}

	public static void logoutCleanup() {
		ClearImages();
		checkCache();
	}

	static void removeOldest() {
        List<KeyValuePair<string, System.DateTime>> pairList = new List<KeyValuePair<string, System.DateTime>>(lastUsed);
        // The comparator sorts newest first, so the oldest entries sit at the end of the list.
        pairList.Sort(compareDateValues);
        
        // Deletes from the end until max entries remain, removing each from both dictionaries so
        // they stay in step.
        while(pairList.Count > max) {
            KeyValuePair<string, System.DateTime> lastPair = pairList[pairList.Count-1];
			
			string facebookId = lastPair.Key;
			
            cachedImages.Remove(facebookId);
            lastUsed.Remove(facebookId);
			
            pairList.Remove(lastPair);
        }
	}

	static void logDictionary(){
		foreach(KeyValuePair<string,Texture2D> pair in cachedImages){
			Debug.Log(pair);
		}
		
		foreach(KeyValuePair<string,System.DateTime> pair in lastUsed){
			Debug.Log(pair);
		}
	}


//	method accessed by List<T>.Sort
	private static int compareDateValues(KeyValuePair<string,System.DateTime> _pair1, KeyValuePair<string,System.DateTime> _pair2)
    {
        System.DateTime d1 = _pair1.Value;
        System.DateTime d2 = _pair2.Value;
        
        // Returns -1 when the first date is later, which gives a descending order.
        if(d1 > d2)
            return -1;
        else if (d2 > d1)
            return 1;
        else
            return 0;
    }

	static void createListsIfNecessary(){
		if(cachedImages == null)
			cachedImages = new Dictionary<string, Texture2D>();
		
		if(lastUsed == null)
			lastUsed = new Dictionary<string, System.DateTime>();
	}

	static List<Texture2D> dummyTextures;
	static int temp;

	public static Texture2D getCached(string _fbUserId) {
		// A missing id, a null id or an empty cache all return null without touching timestamps.
		if(cachedImages != null && _fbUserId != null && cachedImages.ContainsKey(_fbUserId)){
			lastUsed[_fbUserId] = System.DateTime.UtcNow;
			return cachedImages[_fbUserId];
		}
		
		return null;
	}
}

/*
 * Reads the device's Android SDK level through JNI from Build.VERSION.SDK_INT and caches it in
 * m_apiLevel.
 */
using UnityEngine;

public static class ValvorioAndroidTools {
	public const int UNKNOWN_ANDROID_API_LEVEL = -666;
	public const int ANDROID_API_15_ICE_CREAM_SANDWICH_MR1 = 15;
    
	private const int ANDROID_API_UNINITIALIZED = -665;
	
	/// <summary>
	/// The sentinel value marks the level as not yet read.
	/// </summary>
	private static int m_apiLevel = ANDROID_API_UNINITIALIZED;
	public static int apiLevel {
		get {
			// Only the first read makes the JNI calls; later reads return the cached value.
			if(m_apiLevel == ANDROID_API_UNINITIALIZED) {
				m_apiLevel = getAndroidAPILevel();
			} 

            return m_apiLevel;
		}

        private set {
            m_apiLevel = value;
        } 
	}
	
	private static int getAndroidAPILevel() {
		var clazz = AndroidJNI.FindClass("android.os.Build$VERSION");
		var fieldID = AndroidJNI.GetStaticFieldID(clazz, "SDK_INT", "I");
		var sdkLevel = AndroidJNI.GetStaticIntField(clazz, fieldID);
		return sdkLevel;
	}
}

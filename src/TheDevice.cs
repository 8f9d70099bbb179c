/*
 * Chooses a graphics performance tier from 1 to 3, keeps it in a static field for other code to
 * read, and saves it under the key opt. Awake uses the saved tier when it is nonzero; otherwise it
 * derives the tier from system memory. Toggling flips the tier between 1 and 3, saves it, and
 * loads the SceneReloader scene to apply it.
 */
using UnityEngine;

public class TheDevice : MonoBehaviour
{
	private static TheDevice instance;

	void Awake () 
	{
		instance = this;
		performanceTier = SaveManager.loadValueInt( "opt" );

		// A saved 0 means no tier has been chosen yet. For example, 1024 MB gives 3, 720 or 600
		// gives 2, and 512 or less gives 1.
		if( performanceTier == 0 ) 
		{
			int memorySize = SystemInfo.systemMemorySize;
			
			if( memorySize > QUALITY_LOW_MEM_LIMIT )
				performanceTier = 3;
			else if( memorySize > QUALITY_LOWEST_MEM_LIMIT )
				performanceTier = 2;
			else
				performanceTier = 1;
		}
	}

	void OnDestroy()
	{
		instance = null;
	}

	private void loadTier() 
	{
		Debug.Log ("Save tier " + SaveManager.loadValueInt( "opt" ));
		Application.LoadLevel("SceneReloader");
	}

	private const int QUALITY_LOW_MEM_LIMIT = 720; // Iphone 4s
	private const int QUALITY_LOWEST_MEM_LIMIT = 512;
	public static int performanceTier;

	public static void toggleTier()
	{
		// With no awake instance the call does nothing, so the tier is neither changed nor saved.
		if( instance != null ) 
		{
			instance.togglePerfomanceTier();
		}
	}

	public void togglePerfomanceTier() 
	{
		if( performanceTier == 1 ) 
		{
			performanceTier = 3;
		}
		else
		{
			performanceTier = 1;
		}

		SaveManager.saveValue( "opt", performanceTier );
		loadTier();
	}
}

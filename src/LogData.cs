/*
 * Writes the path of every file in the persistent-data folder, and then in the application data
 * folder, to the Unity log. It does this once when the component wakes and again each time the
 * Menu key is released.
 */
using UnityEngine;
using System.IO;
public class LogData : MonoBehaviour {

	void Awake() 
	{
		logFiles();
		logApplicationDataFiles();
	}

	void logFiles() 
	{
		Debug.Log(  "###################################### log files ################################################  " );
		// Directory.GetFiles with one argument lists only files directly in the folder, not those
		// in subfolders.
		string[] fileList = Directory.GetFiles( Application.persistentDataPath );

		foreach( string path in fileList ) 
		{
			Debug.Log( path );
		}
	}

	void logApplicationDataFiles() 
	{
		Debug.Log(  "###################################### log files2 ################################################  " );
		string[] fileList = Directory.GetFiles( Application.dataPath );
		
		foreach( string path in fileList ) 
		{
			Debug.Log( path );
		}
	}

	void Update () 
	{
		// use this to give logs if the program crashes
		if( Input.GetKeyUp (KeyCode.Menu) )
		{

			logFiles();
			logApplicationDataFiles();
		}
	
	}

}

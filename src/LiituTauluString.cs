/*
 * The lines that the chalkboards in the rooms show: funny lines and tips, the plain data files
 * Chalkboard/FunnyStrings and Chalkboard/Tips (a line each), and the Twitter messages that
 * DatabaseCalls has loaded.
 */
using System;
using UnityEngine;

public static class LiituTauluString
{
	private static string[] funnyStrings;
	private static string[] tips;
	private static int tipIndex = -1;

	public static string getTwitterMessage()
	{
		if( !DatabaseCalls.twitterMessagesLoaded )
		{
			return string.Empty;
		}
		return ArrayTools.getRandomFromArray( DatabaseCalls.twitterMessages );
	}

	public static string getFunnyString()
	{
		return ArrayTools.getRandomFromArray( load( ref funnyStrings, "Chalkboard/FunnyStrings" ) );
	}

	// The tips in turn, from the first again after the last.
	public static string getNextTip()
	{
		tipIndex = ( tipIndex + 1 ) % load( ref tips, "Chalkboard/Tips" ).Length;
		return tips[ tipIndex ];
	}

	private static string[] load( ref string[] _lines, string _path )
	{
		if( _lines == null )
		{
			_lines = Resources.Load<TextAsset>( _path ).text.Replace( "\r", "" ).Split( new char[]{ '\n' }, StringSplitOptions.RemoveEmptyEntries );
		}
		return _lines;
	}
}

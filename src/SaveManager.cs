/*
 * Keeps the game's saved values in PlayerPrefs, one value a key. Numbers and flags share one
 * form, so a key can be written as a bool and read as an int or a long (true is 1).
 */
using UnityEngine;

public static class SaveManager
{
	public static long loadValueLong( string _key )
	{
		long value;
		return long.TryParse( PlayerPrefs.GetString( _key, "0" ), out value ) ? value : 0;
	}

	public static int loadValueInt( string _key )		{	return (int)loadValueLong( _key );	}

	public static bool loadValueBool( string _key )		{	return loadValueLong( _key ) != 0;	}

	public static string loadValueString( string _key, bool _encrypted )	{	return PlayerPrefs.GetString( _key, "" );	}

	public static void saveValue( string _key, long _value )	{	PlayerPrefs.SetString( _key, _value.ToString() );	}

	public static void saveValue( string _key, int _value )		{	saveValue( _key, (long)_value );	}

	public static void saveValue( string _key, bool _value )	{	saveValue( _key, _value ? 1L : 0L );	}

	public static void saveValue( string _key, string _value, bool _encrypted )	{	PlayerPrefs.SetString( _key, _value );	}

	public static void addToValue( string _key, int _amount )	{	saveValue( _key, loadValueLong( _key ) + _amount );	}

	public static void subtractFromValue( string _key, int _amount )	{	saveValue( _key, loadValueLong( _key ) - _amount );	}
}

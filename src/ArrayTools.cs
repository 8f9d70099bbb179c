/*
 * Small helpers over arrays. Shuffling is RaidTools' own.
 */
using UnityEngine;

public static class ArrayTools
{
	public static T getRandomFromArray<T>( T[] _array )
	{
		// Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can come
		// out.
		return _array[ Random.Range( 0, _array.Length ) ];
	}

	public static T[] shuffleArray<T>( T[] _array )
	{
		return RaidTools.shuffleArray<T>( _array );
	}

	public static bool arrayContains<T>( T[] _array, T _item )
	{
		// IndexOf compares with Equals; -1 means absent.
		return System.Array.IndexOf( _array, _item ) >= 0;
	}
}

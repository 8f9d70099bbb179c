/*
 * Maps the uppercase letters A to Z to the indices 0 to 25, which select letter meshes.
 */
using System.Collections.Generic;

public static class LetterDictionary{
	private static readonly Dictionary<string, int> myDict = new Dictionary<string, int>(){
		{"A", 0},
		{"B", 1},
		{"C", 2},
		{"D", 3},
		{"E", 4},
		{"F", 5},
		{"G", 6},
		{"H", 7},
		{"I", 8},
		{"J", 9},
		{"K", 10},
		{"L", 11},
		{"M", 12},
		{"N", 13},
		{"O", 14},
		{"P", 15},
		{"Q", 16},
		{"R", 17},
		{"S", 18},
		{"T", 19},
		{"U", 20},
		{"V", 21},
		{"W", 22},
		{"X", 23},
		{"Y", 24},
		{"Z", 25},
	};

	/// <summary>
	/// Any other key, such as a lowercase letter, throws KeyNotFoundException.
	/// </summary>
	public static int get(string _key){
		return myDict[_key];
	}
}

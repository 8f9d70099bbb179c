/*
 * Holds a serialized array of challenge strings assigned in the Inspector.
 */
using UnityEngine;

public class DailyChallengeStringContainer : MonoBehaviour 
{
	[SerializeField]public string[] challenges;
}

/*
 * Writes one Twitter message onto the chalk label when the object starts.
 */
using UnityEngine;

public class GameObjectLiitauluTWITTER : MonoBehaviour 
{
    [SerializeField] bool UpperCaseLetters_BOOL;
    [SerializeField] UILabel ChalkLabel;

	void Start () {
        ChalkLabel.text = LiituTauluString.getTwitterMessage();
    }
}

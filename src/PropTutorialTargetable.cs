/*
 * Marks a prop that the first round's tutorial may point the player at.
 */
using UnityEngine;

public class PropTutorialTargetable : MonoBehaviour
{
}

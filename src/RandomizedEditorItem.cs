/*
 * Holds a minimum and maximum item count, both defaulting to 1.
 */
using UnityEngine;

public class RandomizedEditorItem : MonoBehaviour
{
	[SerializeField] public int minItemCount = 1;
	[SerializeField] public int maxItemCount = 1;
}

/*
 * Empty component that marks a GameObject and has no behaviour of its own.
 */
using UnityEngine;

public class FireExtinguisherSpawnPoint : MonoBehaviour {

}

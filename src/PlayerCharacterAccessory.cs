/*
 * Declares a component holding one public reference to a head object.
 */
using UnityEngine;

public class PlayerCharacterAccessory : MonoBehaviour {

    public GameObject headObject;
}

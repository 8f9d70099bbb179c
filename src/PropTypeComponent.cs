/*
 * Attaches a PropType value to a GameObject as a component.
 */
using UnityEngine;

public class PropTypeComponent : MonoBehaviour {

    public PropType myType;

    public PropTypeComponent(){}
}

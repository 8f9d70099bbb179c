using UnityEngine;

public class PropTypeComponent : MonoBehaviour {

    public PropType myType = null;

    public PropTypeComponent(){}
}

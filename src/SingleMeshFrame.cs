/*
 * Applies its serialized UV array to this object's mesh on Awake.
 */
using UnityEngine;

public class SingleMeshFrame : MonoBehaviour {

    [SerializeField]
    public Vector2[] uv;

    // Use this for initialization
    void Awake () {
        gameObject.GetComponent<MeshFilter>().mesh.uv = uv;
	}

}

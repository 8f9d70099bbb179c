/*
 * On Awake, looks up the UVs for the serialized mesh type and frame through UvFramesSelector and
 * applies them to the assigned MeshFilter.
 */
using UnityEngine;

public class BreakFrame : MonoBehaviour {
    [SerializeField]
    UvFramesSelector.meshType myMeshType;
    [SerializeField]
    UvFrame.frameType myFrame;

    [SerializeField]
    MeshFilter m_mesh;

    // Use this for initialization
    void Awake () {
        m_mesh.mesh.uv = UvFramesSelector.getFrame(myMeshType, myFrame).uvs;

    }
	
}

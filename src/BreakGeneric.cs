/*
 * Caches the first child MeshFilter's own mesh on Awake, so setColor can later swap its UVs to a
 * defaultBreak frame.
 */
using UnityEngine;

public class BreakGeneric : MonoBehaviour {

    Mesh m_mesh;

    private void Awake()
    {
        m_mesh = gameObject.GetComponentInChildren<MeshFilter>().mesh;
    }


    public void setColor( UvFrame.frameType _color)
    {
        m_mesh.uv = UvFramesSelector.getFrame(UvFramesSelector.meshType.defaultBreak, _color).uvs;
        
    }
}

/*
 * Stores one UV set per frameType for a target mesh, indexed by the enum's integer value.
 * RecordFrame copies the mesh's current UVs into a slot, SetUv copies a stored set back onto the
 * mesh, and getFrameData hands sets to UvFramesSelector. findTargetMesh takes the shared mesh of
 * the first child MeshFilter.
 */
using System;
using UnityEngine;
[Serializable]
public class UvFrameData
{
    public Vector2[] uvs;
}

public class UvFrame : MonoBehaviour
{

    public enum frameType { Wood, DarkWood, Metal, OfficeWood, White, ChalkBoard, Red, Black, Blue, ComputerWhite, PingPongGreen, StatueGrey, WcDoor, Glass, Server, World, Gold,MysteryBox }

    [SerializeField]
    private Mesh targetMesh;

    [SerializeField]
    UvFrameData[] uvData;
     

    public void SetUv(frameType _type)

    {
        try
        {
            // An out-of-range type or a missing array or mesh is caught here and only logged.
            UvFrameData data = uvData[(int)_type];
            targetMesh.uv = data.uvs;
        }
		catch(Exception e)
		{
			Debug.Log("uvframe failed "+e.Message);
		}
    }

	public void SetUvFrameData(UvFrameData[] _uvData)
	{
		uvData = _uvData;
	}

    public UvFrameData getFrameData(frameType _type)
    {

        return uvData[(int)_type];
    }

	public void findTargetMesh()
	{
		
			targetMesh = gameObject.GetComponentInChildren<MeshFilter>().sharedMesh;
		
	}

	public void RecordFrame(frameType _t)
	{
		UvFrameData newData = new UvFrameData();
		newData.uvs = targetMesh.uv;

		int size = System.Enum.GetValues(typeof(frameType)).Length;
		if (uvData == null)
		{
			uvData = new UvFrameData[ System.Enum.GetValues(typeof(frameType)).Length];

		}else{
			// Grows the array to the enum's size and keeps the earlier entries, so 16 slots become
			// 18 with entries 0–15 copied across.
			if(uvData.Length < size)
			{
				UvFrameData[] newArray = new UvFrameData[size];
				uvData.CopyTo (newArray, 0);
				uvData = newArray;
				Debug.Log(uvData.Length);
		
			}

		}


		uvData[(int)_t] = newData;
		
	}
}

// Stand-in for GameAnalytics' GA_DataPoint: one point of heatmap data, a place and how many events happened there.
using UnityEngine;

[System.Serializable]
public class GA_DataPoint
{
	public Vector3 position;
	public int count;
}

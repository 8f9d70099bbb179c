/*
 * MonoBehaviour that exposes a public list of GA_DataPoint entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class GA_HeatmapData : MonoBehaviour
{
	public List<GA_DataPoint> Data;
}

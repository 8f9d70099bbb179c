using System;

/// <summary>
/// A Video zone that is set up on dashboard
/// </summary>
public class ADCVideoZone
{
	/// <summary> The type of zone</summary> 
	public ADCVideoZoneType zoneType;
	/// <summary> The zone time Id</summary> 
	public string zoneId = String.Empty;

	/// <summary>
	/// Constructor
	/// </summary>
	public ADCVideoZone (string newZoneId, ADCVideoZoneType newVideoZoneType)
	{
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
}

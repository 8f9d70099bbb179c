// The room pack screen on "NGUI Root/RoomPacks" (School_NGUI adds it there): shows and hides the pack buttons under
// it and gives each its data and label colours.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomPackView : MonoBehaviour
{
	private Color labelColorOn, labelColorOff;

	public void Show()
	{
		gameObject.SetActive( true );
		foreach( RoomPackToggleButton button in GetComponentsInChildren<RoomPackToggleButton>( true ) )
		{
			button.setLabelColors( labelColorOn, labelColorOff );
			button.setData( button.getData() );
		}
	}

	public void Hide()
	{
		gameObject.SetActive( false );
	}

	public void setColors( Color _labelOn, Color _labelOff )
	{
		labelColorOn = _labelOn;
		labelColorOff = _labelOff;
	}
}

/*
 * One line of the friends' score list: the place, the score as shown, the player's name and
 * picture. A picture that arrives later is set through setImage, which tells the list.
 */
using System;
using UnityEngine;

public class ValvorioHiScoreEntry
{
	public int scoreOrder;
	public string scoreValueString;
	public Texture2D profileImage;
	public string userNickname;
	public string userId;
	public event Action<ValvorioHiScoreEntry> scoreUpdatedEvent;
	public event Action<ValvorioHiScoreEntry> imageUpdatedEvent;

	public void setImage( Texture2D _image )
	{
		profileImage = _image;
		if( imageUpdatedEvent != null )
			imageUpdatedEvent( this );
	}
}

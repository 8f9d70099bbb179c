using UnityEngine;
using System;

public class HighScoreListObject_NGUI : MonoBehaviour 
{
	private const int NAME_CUTOFF_LENGTH = 10;
	
	public UILabel PlayerRank, PlayerName, PlayerScore;
	public GameObject PlayerIcon_OBJ;

	private ValvorioHiScoreEntry trackingObject;
	
    public void setName(string _name, bool _simpleShortener = false) 
	{
        string adjustedString = _name.ToUpperInvariant().Trim();
        if ( adjustedString.Length > NAME_CUTOFF_LENGTH ) 
		{
            if (_simpleShortener)
			{
                adjustedString = adjustedString.Substring( 0, NAME_CUTOFF_LENGTH);
            } 
			else 
			{
                char[] charsToTrim = { ' ' };
                string[] nameBroken = adjustedString.Split( charsToTrim );
                if (nameBroken.Length == 2 && nameBroken[0].Length <= NAME_CUTOFF_LENGTH) 
				{
                    adjustedString = nameBroken[0] + " " + nameBroken[1].Substring( 0, 1 );
                } 
				else 
				{
                    adjustedString = adjustedString.Substring( 0, NAME_CUTOFF_LENGTH);
                    adjustedString += "...";
                }
            }
        }

        PlayerName.text = adjustedString;
    }

    public void setRank(string _rank) 
	{
        PlayerRank.text = _rank.ToUpperInvariant();
    }

    public void setScore(string _displayString) 
	{
        PlayerScore.text = _displayString.ToUpperInvariant();
    }

    public void setIcon(Texture2D _texture) 
	{
		PlayerIcon_OBJ.setTexture(_texture);
    }

    // Circumvents the need to do all entry, image, and name finding, because fb is a dick and doesn't properly return names in certain circumstances
    // and the external updating is already stoked for that and is getting rid of old objects as they're recycled for new objects
    // there was a 1% chance that this object is the wrong entry when updates are queued up, as when updates are happening the objects are recycled down a row in the list,
    // so I decided to just add the tracking object in the tuokiofb item
    public void setTrackingObject(ValvorioHiScoreEntry _entry) 
	{
        if (trackingObject != null) 
		{
            trackingObject.scoreUpdatedEvent -= scoreUpdatedHandler;
            trackingObject.imageUpdatedEvent -= imageUpdatedHandler;
        }
        trackingObject = _entry;
        setRank(_entry.scoreOrder.ToString());
        setScore(_entry.scoreValueString);
        setIcon(_entry.profileImage);
        if (string.IsNullOrEmpty(_entry.userNickname) && ValvorioFb.isLoggedIn()) 
		{
            setName(ValvorioFb.myName);
        } 
		else 
		{
            setName(_entry.userNickname);
        }

        trackingObject.scoreUpdatedEvent += scoreUpdatedHandler;
        trackingObject.imageUpdatedEvent += imageUpdatedHandler;
    }

    private void scoreUpdatedHandler(ValvorioHiScoreEntry _entry) 
	{
        setScore(_entry.scoreValueString);
    }
	
	private void imageUpdatedHandler(ValvorioHiScoreEntry _entry) 
	{
        setIcon(_entry.profileImage);
    }

    public void destroy()
	{
		if (trackingObject != null) 
		{
            trackingObject.scoreUpdatedEvent -= scoreUpdatedHandler;
            trackingObject.imageUpdatedEvent -= imageUpdatedHandler;
        }
		Destroy(gameObject);
	}
}

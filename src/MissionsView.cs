/*
 * The missions screen: the three missions of the current set, each with its text and its completed
 * mark, the set number and the score multiplier that the set gives.
 */
using UnityEngine;

public class MissionsView : MonoBehaviour
{
	public static bool isShown;

	[SerializeField] UILabel[] missionLabels;
	[SerializeField] GameObject[] completedMarks;
	[SerializeField] UILabel setLabel;
	[SerializeField] UILabel multiplierLabel;

	public void show()
	{
		isShown = true;
		gameObject.SetActive( true );
	}

	public void hide()
	{
		isShown = false;
		gameObject.SetActive( false );
	}

	public void setMissionState( int _index, bool _completed )
	{
		completedMarks[ _index ].SetActive( _completed );
	}

	public void updateMissionStates()
	{
		Mission[] missions = MissionModule.missions;
		for( int i = 0; i < missions.Length; i++ )
		{
			missionLabels[ i ].text = missions[ i ].isCompleted ? missions[ i ].getShortText() : missions[ i ].getLongText();
			setMissionState( i, missions[ i ].isCompleted );
		}

		setLabel.text = "MISSION SET " + MissionModule.missionSet;
		if( MissionModule.isSetCompleted() || MissionModule.missionSet > RankScoreMultiplier.LAST_MULTIPLIER_REWARD_SET )
		{
			multiplierLabel.text = "SCORE MULTIPLIER X" + RankScoreMultiplier.multiplier;
		}
		else
		{
			multiplierLabel.text = "COMPLETE THE SET FOR X" + RankScoreMultiplier.calculateMultiplierForMissionSet( MissionModule.missionSet + 1 );
		}
	}
}

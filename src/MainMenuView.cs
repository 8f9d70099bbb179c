/*
 * The main menu screen under NGUI Root: MenuModule shows it on the menu. It carries the personal
 * best label that LeaderboardsModule fills, and opens or closes the daily word view.
 */
using UnityEngine;

public class MainMenuView : MonoBehaviour
{
	public static MainMenuView instance;

	[SerializeField] private UILabel personalBestLabel;

	void Awake()
	{
		instance = this;
		personalBestLabel.enabled = false;
		gameObject.SetActive( false );
	}

	void OnDestroy()
	{
		if( instance == this )
		{
			instance = null;
		}
	}

	public void show()
	{
		gameObject.SetActive( true );
	}

	public void hide()
	{
		gameObject.SetActive( false );
	}

	public void dailyWordButtonPressed()
	{
		if( DailyChallenge_NGUI.isShown )
		{
			School_NGUI.instanceObject.HideDailyWordView();
		}
		else
		{
			School_NGUI.instanceObject.ShowDailyWord();
		}
	}

	public void setPersonalBest( string _best )
	{
		personalBestLabel.text = "BEST: " + _best;
	}

	public void showPersonalBest()
	{
		personalBestLabel.enabled = true;
	}

	public void slamInPersonalBest()
	{
		showPersonalBest();
		personalBestLabel.transform.localScale = Vector3.one * 2f;
		TweenScale.Begin( personalBestLabel.gameObject, 0.3f, Vector3.one );
		Lantalin.dispatchEvent( new MessagePEventObject( PEvent.EffectAudio, "SlamInScreen" ) );
	}
}

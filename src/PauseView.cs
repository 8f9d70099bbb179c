/*
 * The pause controls on "NGUI Root/PauseMenu": in a round its pause button, while paused its menu
 * (resume), out of a round neither.
 */
using UnityEngine;

public class PauseView : MonoBehaviour
{
	[SerializeField] private GameObject pauseButton;
	[SerializeField] private GameObject pausedMenu;

	void Awake()
	{
		setStateOutGame();
	}

	public void setStateOutGame()
	{
		show( false, false );
	}

	public void setStatePaused()
	{
		show( false, true );
	}

	public void setStateInGame()
	{
		show( true, false );
	}

	private void show( bool _pauseButton, bool _pausedMenu )
	{
		pauseButton.SetActive( _pauseButton );
		pausedMenu.SetActive( _pausedMenu );
	}
}

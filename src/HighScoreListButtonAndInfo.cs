/*
 * The login button and its info under the friends' score list. It is shown and hidden with the
 * list; while logged out it offers the login, while logged in the logout.
 */
using UnityEngine;

public class HighScoreListButtonAndInfo : MonoBehaviour
{
	[SerializeField] private GameObject loginButton;
	[SerializeField] private GameObject logoutButton;

	public void show()
	{
		NGUITools.SetActive( gameObject, true );
		loginButton.SetActive( !ValvorioFb.isLoggedIn() );
		logoutButton.SetActive( ValvorioFb.isLoggedIn() );
	}

	public void hide()
	{
		NGUITools.SetActive( gameObject, false );
	}

	// Inspector-wired to the login button.
	private void loginButtonPressed()
	{
		ValvorioFb.login();
		show();
	}
}

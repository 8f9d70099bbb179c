/*
 * Hides the login-reward label once the saved flag "fbLoginOneTime" is true.
 */
using UnityEngine;

public class ScoreboardView : MonoBehaviour
{
	[SerializeField] private UILabel loginRewardLabel;

	private void Awake ()
	{
		bool _hasclaimed =  SaveManager.loadValueBool("fbLoginOneTime");
		if(_hasclaimed)
		{
			loginRewardLabel.enabled = false;
		}
	}

	public void Show ()
	{
	}

	public void Hide ()
	{
	}
}

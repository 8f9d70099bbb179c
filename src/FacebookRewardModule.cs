/*
 * On a Facebook login event, shows a bonus message once. Through the message callback, it pays a
 * fixed coin reward with a coin-rain effect.
 */
using UnityEngine;

public class FacebookRewardModule : AbstractModule
{
    /// <summary>
    /// Rewards for first logging in via facebook
    /// </summary>
    public const int rewardAmount = 500;

    #region Event Handling
    public override void handleEvent(PEventObject _thisEvent)
	{
		PEvent eType = _thisEvent.m_event;
		switch( eType )
		{
        case PEvent.LoggedinToFacebook:

                if (!SaveManager.loadValueBool("fbLoginOneTime"))
                {
                    string message = "Facebook login \n$" + rewardAmount + " BONUS";
                    InGameMessage_NGUI.ShowMessage(message, null, false, rewardCallback);
                    // The one-time flag is saved when the message is shown, not when the callback
                    // pays the reward.
                    SaveManager.saveValue("fbLoginOneTime", true);
                }
 
        break;
		}
	}

    private void rewardCallback()
    {
        Lantalin.dispatchEvent(new CoinPEventObject(PEvent.CoinsReceived, rewardAmount, false, false));
        T3D.instantiate("CoinRain");
    }
    #endregion
}

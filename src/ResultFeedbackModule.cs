/*
 * Shows a short random word reacting to a round's result. A Fanfare event carries a
 * FanfareParameter value, and show waits a quarter second, picks from the matching word list and
 * draws it bouncing at a fixed position. ExitMenu cancels a pending word and removes the shown
 * one.
 */
using UnityEngine;
using System.Collections;

public class ResultFeedbackModule : AbstractModule
{
	T2DString feedbackUIText;

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so any list length gives a valid
	/// index, but each list must stay non-empty.
	/// </summary>
	private string[] basicFeedback = {"good", "nice", "cool", "not bad", "alright" ,"okay", "neat", "solid","standard", "ookoo", "ei paha"};
	
	private string[] badFeedback = {"weak", "poor", "oh no","try harder", "hmmm", "d'oh", "come on", "heikkoo", "jaa", "no joo"};
	
	private string[] closeFeedback = {"close", "almost", "cool", "oh", "so close", "nearly", "not far", "close call", "melkein", "polttaa"};

	private string[] highscoreFeedback = {"great", "amazing", "ace", "super", "awesome", "fantastic", "dynamite", "perfect", "superb", "champion", "excellent", "yeah", "unreal", "whiz", "ihq"};

	private string[] coinFeedback = {"ka-ching", "high roller", "coins", "wicked", "money", "cash", "banker", "ding ding"};


	public override void handleEvent( PEventObject thisEvent ) 
	{
		switch( thisEvent.m_event )
		{
		case PEvent.ExitMenu:{
				// Stopping first drops a word still in its quarter-second wait, so nothing appears
				// after hide.
				StopAllCoroutines();
				hide();
				break;
		}

		case PEvent.Fanfare:{
			IntPEventObject e = (IntPEventObject)thisEvent;
			StartCoroutine(show(e.m_int));
			break;
		}
		}
	}

	//-----------------------------------------------------------------------------
	private IEnumerator show(int fanfareParameter)
	{
		yield return new WaitForSeconds(.25f);
		
		// Kept when the parameter matches no case; LevelUp uses fixed text instead of a list.
		string feedback = "Bark";

		switch(fanfareParameter)
		{
		case (int)FanfareParameter.None:
		{
			feedback = basicFeedback[Random.Range(0, basicFeedback.Length)];
			break;
		}
		case (int)FanfareParameter.Bad:
		{
			feedback = badFeedback[Random.Range(0, badFeedback.Length)];
			break;
		}
		case (int)FanfareParameter.Close:
		{
			feedback = closeFeedback[Random.Range(0, closeFeedback.Length)];
			break;
		}
		case (int)FanfareParameter.Coins:
		{
			feedback = coinFeedback[Random.Range(0, coinFeedback.Length)];
			break;
		}
		case (int)FanfareParameter.LevelUp:
		{
			feedback = "level up";
			break;
		}
		case (int)FanfareParameter.HighScore:
		{
			feedback = highscoreFeedback[Random.Range(0, highscoreFeedback.Length)];
			break;
		}
		}

		Vector3 position = new Vector3(0, -350, 0);

		feedbackUIText = T2DString.createString<T2DString>( feedback	
												, position
												, 0.75f
												, FAlign.CENTER
												, FAlign.CENTER
												, FontColor.Silver
		                                      	);
		
		feedbackUIText.bounceOnce(0.0f);
	}

	//-----------------------------------------------------------------------------
	private void hide()
	{
		T2D.safeDestroy( ref feedbackUIText );
	}
}

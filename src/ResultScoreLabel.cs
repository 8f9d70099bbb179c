using System;
using UnityEngine;

public class ResultScoreLabel : MonoBehaviour, IResultLabel
{
	public event Action hasCompletedShowingEvent;
	public void setScore( long _score ) { }
	public void showSlamIn( ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate ) { }
	public void showFadeIn( ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate ) { }
	public void hide( ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate ) { }
}

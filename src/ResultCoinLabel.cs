using System;
using UnityEngine;

public class ResultCoinLabel : MonoBehaviour, IResultLabel
{
	public event Action hasCompletedShowingEvent;
	public void setCoins( int _coins ) { }
	public void showSlamIn( ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate ) { }
	public void showFadeIn( ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate ) { }
	public void hide( ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate ) { }
}

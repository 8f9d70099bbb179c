/*
 * Forwards a press to the dispatcher as a BuyCoinDoubler event.
 */
using UnityEngine;

public class CoinDoublerButton : MonoBehaviour 
{
    public void UI_onButtonPress()
    {
        Lantalin.dispatchEvent(new PEventObject(PEvent.BuyCoinDoubler));
    }
}

/*
 * Colours one calendar stamp using the colour fields of the DailyChallenge_NGUI it references. The
 * ThisChallenge methods tween the background colour, over 0.01 seconds or 0.2 seconds for wins,
 * while the set methods assign the sprite colour at once. A win also punches the stamp's scale.
 * Half a second later it settles to the done colour, or back to active on the final day.
 */
using UnityEngine;
using System.Collections;

/**
* To high light or to low light the calendar days
* */
public class DayStamp_NGUI : MonoBehaviour {

    [SerializeField] private GameObject ObjectRoot;
    [SerializeField] private UISprite MyReward_Sprite;
    public UILabel MyReward_Label;
    [SerializeField] private GameObject BGSprite_OBJ;
    private UISprite m_bgsprite;
    [SerializeField] private DailyChallenge_NGUI DailyChallenge_MAIN_script;
    Hashtable ht_ChallengeCompletedPunch = new Hashtable();

    void Awake()
    {
        // Caches the sprite that the set methods colour directly; BGSprite_OBJ must carry a
        // UISprite.
        m_bgsprite = BGSprite_OBJ.GetComponent<UISprite>();

        ht_ChallengeCompletedPunch.Add("x", 1f);
        ht_ChallengeCompletedPunch.Add("y", 1f);
        ht_ChallengeCompletedPunch.Add("time", 1f);
    }

    /// <summary>
    /// Things for active
    /// </summary>
    public void ThisChallenge_IsActive()
    {
        TweenColor.Begin(BGSprite_OBJ, 0.01f, DailyChallenge_MAIN_script.Color_Active);
    }

    /// <summary>
    /// Things for impossible
    /// </summary>
    public void ThisChallenge_IsInTheFuture()
    {
        TweenColor.Begin(BGSprite_OBJ, 0.01f, DailyChallenge_MAIN_script.Color_Future);
    }

    /// <summary>
    /// Things for already completed
    /// </summary>
    public void ThisChallenge_HasBeenDone()
    {
        TweenColor.Begin(BGSprite_OBJ, 0.01f, DailyChallenge_MAIN_script.Color_Done);
    }

    /// <summary>
    /// When you win
    /// </summary>
    public void ThisChallenge_YouWon()
    {
        iTween.PunchScale(ObjectRoot, ht_ChallengeCompletedPunch);
        TweenColor.Begin(BGSprite_OBJ, 0.2f, DailyChallenge_MAIN_script.Color_Highlighted);
        // Invoke finds the method by name, so renaming ThisChallenge_HasBeenDone means changing
        // this string too.
        Invoke("ThisChallenge_HasBeenDone", 0.5f);
    }

    /// <summary>
    /// When you win on the last challenge day
    /// </summary>
    public void ThisChallenge_YouWon_FINALDAY()
    {
        iTween.PunchScale(ObjectRoot, ht_ChallengeCompletedPunch);
        TweenColor.Begin(BGSprite_OBJ, 0.2f, DailyChallenge_MAIN_script.Color_Highlighted);
        // Same name-based Invoke; the final stamp returns to the active colour instead of done.
        Invoke("ThisChallenge_IsActive", 0.5f);
    }

	public void setComplete(){
		m_bgsprite.color = DailyChallenge_MAIN_script.Color_Done;	
	}
	
	public void setActive(){
		m_bgsprite.color = DailyChallenge_MAIN_script.Color_Active;
	}
	
	public void setInActive(){
		m_bgsprite.color = DailyChallenge_MAIN_script.Color_Future;
	}
}

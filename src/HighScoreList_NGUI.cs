/*
 * Runs one scene-wide high-score panel that registers itself as the static instance in Awake and
 * listens to ValvorioFb events. When high scores arrive, it rebuilds the rows from
 * ValvorioFb.getScoreboardSegment(), placing one prefab under each slot transform and binding it
 * to its entry. A score-update request clears the rows, and a logout hides the panel and shows it
 * again after a short delay. Show and Hide switch HighScoreRoot on or off and move it between two
 * fixed local positions; hiding also destroys the rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HighScoreList_NGUI : MonoBehaviour 
{
	/// <summary>
	/// Rows currently on screen, in slot order; clearAllScoreItems sets this to null.
	/// </summary>
	public HighScoreListObject_NGUI[] HighScoreObjects_script;

    #region Instance variables and initialization

    public const int MAX_SCORES_SHOWN = 6;

    // instance
    private static HighScoreList_NGUI instance;

    // positioning/visibility
    [SerializeField] private GameObject HighScoreRoot;
    private static Vector3 SHOWN_POSITION_LOCAL     = new Vector3(0f, -60f, 100f);
    private static Vector3 HIDDEN_POSITION_LOCAL    = new Vector3(-1500f, 0f, 0f);

    // members
    [SerializeField] private GameObject HighScoreList_prefab;
    /// <summary>
    /// buildHiScoreEntries uses the entry index to pick a slot, so there must be at least as many
    /// slots as entries in the segment.
    /// </summary>
    [SerializeField] private Transform[] listPositions;
    [SerializeField] private HighScoreListButtonAndInfo buttonAndInfo;
    private float position_y_interval;

    private bool isVisible = false;

    // initializer
    private void Awake() 
	{
        instance = this;
        ValvorioFb.playerLoggedOut += onLogout;
        ValvorioFb.requestedScoreUpdate += clearAllScoreItems;
        ValvorioFb.hiscoresUpdated += buildHiScoreEntries;
        // Destroys any rows already in the serialized array, so the panel starts empty.
        clearAllScoreItems();
    }

    private void onLoginSuccess() 
	{
        Show_HighScoreList();
    }

    private void OnDestroy() 
	{
        // Stopping coroutines first keeps a pending refresh from running on a destroyed object,
        // and unsubscribing keeps the static events from calling into it.
        StopAllCoroutines();
        clearAllScoreItems();
        instance = null;
        ValvorioFb.playerLoggedOut -= onLogout;
        ValvorioFb.requestedScoreUpdate -= clearAllScoreItems;
        ValvorioFb.hiscoresUpdated -= buildHiScoreEntries;
    }

    #endregion

    #region Score loading and saving

    // build hi-scores into the list position gameobjects
    public void buildHiScoreEntries() 
	{
        // Returns without clearing, so rows already built stay when there are no scores.
        if ( ValvorioFb.hiscores == null || ValvorioFb.hiscores.Count < 1 ) 
		{
            return;
        }

        List<ValvorioHiScoreEntry> entries = ValvorioFb.getScoreboardSegment();
        int numEntries = entries.Count;
        // Each old row's destroy() removes its handlers from its entry before new rows are bound.
        clearAllScoreItems();
        HighScoreObjects_script = new HighScoreListObject_NGUI[numEntries];
        for ( int i = 0; i < numEntries; i++ )
		{
            ValvorioHiScoreEntry entry = entries[i];
            GameObject newHighScoreObject = (GameObject)Instantiate( HighScoreList_prefab, new Vector3( 0, 0, 0 ), Quaternion.identity );
            HighScoreListObject_NGUI script = newHighScoreObject.GetComponent<HighScoreListObject_NGUI>();
            // Once the row is parented, resetting its scale and local position puts it exactly on
            // its slot.
            script.transform.parent = listPositions[i];
            script.transform.localScale = new Vector3( 1, 1, 1 );
            script.transform.localPosition = Vector3.zero;
            script.setTrackingObject( entry );
            HighScoreObjects_script[i] = script;
        }
    }

    // destroys the high score items
    private void clearAllScoreItems() 
	{
        if ( HighScoreObjects_script == null || HighScoreObjects_script.Length < 1 ) 
		{
            return;
        }

        // Null slots are skipped, so a partly filled array is handled.
        for ( int i = HighScoreObjects_script.Length - 1; i > -1; i-- ) 
		{
            if ( HighScoreObjects_script[i] != null ) 
			{
                HighScoreObjects_script[i].destroy();
            }
        }
        HighScoreObjects_script = null;
    }

    // on logout, hide and show the list again
    private void onLogout() 
	{
        StartCoroutine( refresh() );
    }

    private IEnumerator refresh() 
	{
        Hide_HighScoreList();
        // Show and Hide stop all coroutines, so calling either during this wait cancels the
        // re-show.
        yield return new WaitForSeconds( 0.1f );
        Show_HighScoreList();
    }

    #endregion

    #region show/hide
    public static void Show() 
	{
        instance.StopAllCoroutines();
        instance.Show_HighScoreList();
    }

    public static void Hide() 
	{
        if ( instance == null ) 
		{
            return;
        }

        instance.StopAllCoroutines();
        instance.Hide_HighScoreList();
    }
    
    public static void HideAtStart() 
	{
        if ( instance == null ) 
		{
            return;
        }
        
        instance.Hide_HighScoreList( false );
    }

    public void Hide_HighScoreList( bool killLoginUpdate = true ) 
	{
        isVisible = false;
        buttonAndInfo.hide();
        clearAllScoreItems();
        NGUITools.SetActive(HighScoreRoot, false);
        HighScoreRoot.transform.localPosition = HIDDEN_POSITION_LOCAL;
    }

    public void Show_HighScoreList() 
	{
        NGUITools.SetActive(HighScoreRoot, true);
        HighScoreRoot.transform.localPosition = SHOWN_POSITION_LOCAL;
        isVisible = true;
		buttonAndInfo.show();
        // Logged out, the panel opens with no rows.
        if (ValvorioFb.isLoggedIn()) 
		{
            buildHiScoreEntries();
        }
    }
    #endregion

    #region FB button callbacks
    private void logoutButtonPressed() 
	{
        ValvorioFb.logout();
    }
    #endregion
}

/*
 * Fills the sibling UIPopupList with Localization.knownLanguages on Awake, selects the current
 * language, and from Start onward writes each new selection back to Localization.language.
 */
using UnityEngine;

/**
 * Language selection script should be attached to a UIPopupList Language Control.
 */

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
    private UIPopupList mList;
    

    #region FUNCTIONS
    private void Awake()
    {
        mList = GetComponent<UIPopupList>();
        Refresh();
    }

    private void Start()
    {
        // Added in Start, after Awake's Refresh has already set the initial selection.
        EventDelegate.Add(mList.onChange, () => Localization.language = UIPopupList.current.value);
    }

    public void Refresh()
    {
        // Does nothing if either is missing; otherwise the list is cleared first, so repeated
        // calls don't duplicate entries.
        if (mList != null && Localization.knownLanguages != null)
        {
            mList.Clear();

            for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
            {
                mList.items.Add(Localization.knownLanguages[i]);
            }

            mList.value = Localization.language;
        }
    }
    #endregion
}

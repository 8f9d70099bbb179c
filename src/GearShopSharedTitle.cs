/*
 * Shows a persistent title, or a transient one that reverts to the persistent title after 1.2
 * seconds. Both setters stop running coroutines first, so only the latest transient title's timer
 * can restore the text.
 */
using UnityEngine;

public class GearShopSharedTitle : MonoBehaviour 
{
    [SerializeField] private UILabel label;
    private string persistentTitle;
    private const float TRANSIENT_TITLE_DURATION = 1.2f;

    public void setPersistentTitle(string _title)
    {
        StopAllCoroutines();
        persistentTitle = _title;
        label.text = persistentTitle;
    }

    public void setTransientTitle(string _title)
    {
        StopAllCoroutines();
        label.text = _title;
        StartCoroutine(resetPersistentTitleAfterDelay(TRANSIENT_TITLE_DURATION));
    }

    private System.Collections.IEnumerator resetPersistentTitleAfterDelay(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        setPersistentTitle(persistentTitle);
    }
}

/*
 * Shows the version from VersionDataObject in a label; static show and hide toggle that label and
 * do nothing until an instance has run Awake, the last one to run winning.
 */
using UnityEngine;
public class VersionUI : MonoBehaviour
{
    private static VersionUI instance = null;

	[SerializeField]
    private UILabel label = null;

    private void Awake()
    {
        VersionDataObject versionDataObject = VersionDataObject.getInstance();
        label.text = versionDataObject.version;
        instance = this;
    }

    public static void show()
    {
        if (instance != null)
        {
            instance.label.gameObject.SetActive(true);
        }
    }

    public static void hide()
    {
        if (instance != null)
        {
            instance.label.gameObject.SetActive(false);
        }
    }
}

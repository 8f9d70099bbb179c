/*
 * Holds version strings on a prefab in Resources. getInstance loads that prefab on first call and
 * caches its component directly, without instantiating it, so every caller reads the asset's own
 * values.
 */
using UnityEngine;

public class VersionDataObject : MonoBehaviour
{
    public string version = "";
    
    public string buildBundleVersionInProjectSettings = ""; 
    
    public const string DATETIME_FORMAT = "yyyy-MM-dd";
    private const string PREFAB_RESOURCE_PATH = "VersionDataObject";
    private static VersionDataObject Instance = null;

    public static VersionDataObject getInstance()
    {
        if (Instance == null)
        {
            GameObject prefab = Resources.Load<GameObject>(PREFAB_RESOURCE_PATH);
            Instance = prefab.GetComponent<VersionDataObject>();
            return Instance;
        }
        return Instance;
    }
}

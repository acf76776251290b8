using UnityEngine;

/// <summary>
/// Kept alive across scene loads so the plugin objects it holds persist.
/// </summary>
public class PluginPrefabScript : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

}

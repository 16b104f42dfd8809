using UnityEngine;

/// <summary>
/// Scene component that holds the ad placement id. It makes itself Instance when it wakes.
/// </summary>
public class ZenvirixCMS : MonoBehaviour
{
    public static ZenvirixCMS Instance;

    public string placementId = string.Empty;

    private void Awake ()
    {
        Instance = this;
    }
}

using UnityEngine;

/// <summary>
/// Holds the screens as its children, each named as its ScreenName.
/// </summary>
public class ScreenManager : MonoBehaviour
{
    private static ScreenManager Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    public static IScreen GetScreen(ScreenName name)
    {
        return Instance.transform.FindChild(name.ToString()).GetComponent<IScreen>();
    }
}

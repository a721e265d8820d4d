using UnityEngine;

/// <summary>
/// The scene index to load, kept across scene loads.
/// </summary>
public class GameData : MonoBehaviour
{
    public int sceneIndex;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}

using UnityEngine;

/// <summary>
/// The player's name and each level's terminal intro status, kept across scene loads.
/// </summary>
public class DemoData : MonoBehaviour
{
    public string playerName;
    public bool[] terminalIntroStatus;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public string GetName()
    {
        return playerName;
    }

    public void SetName(string name)
    {
        playerName = name;
    }

    public bool GetTerminalIntroStatus(int level)
    {
        return terminalIntroStatus[level];
    }
}

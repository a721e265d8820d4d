using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the object's name on the HUD while the mouse is over it, and hands a click to the
/// IInteractive on the same GameObject.
/// </summary>
public class MouseOnObject : MonoBehaviour
{
    public string hudName;
    public Text hudText;

    public void setHUDName(string name)
    {
        hudName = name;
    }

    void OnMouseEnter()
    {
        hudText.text = hudName;
    }

    void OnMouseExit()
    {
        hudText.text = string.Empty;
    }

    void OnMouseDown()
    {
        GetComponent<IInteractive>()?.actionOnClick();
    }
}

using UnityEngine;

/// <summary>
/// Opens level 5's doors once the direction code is entered.
/// </summary>
public class LVL5Controller : MonoBehaviour
{
    public Animator leftDoorAnim;
    public Animator rightDoorAnim;

    public void OpenDoors()
    {
        leftDoorAnim.SetTrigger("Open");
        rightDoorAnim.SetTrigger("Open");
    }
}

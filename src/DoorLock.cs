/*
 * Toggles the parent Animator's Lock flag on click, only while the door is closed, and renames the
 * parent's MouseOnObject HUD label to match the new state.
 */
using UnityEngine;

public class DoorLock : MonoBehaviour, IInteractive
{
    public Animator doorAnim;

    // Use this for initialization
    void Start()
    {
        doorAnim = gameObject.transform.parent.GetComponent<Animator>();
    }

    public void actionOnClick()
    {
        // An open door ignores lock clicks.
        if (!doorAnim.GetBool("Opened"))
        {
            if (doorAnim.GetBool("Lock"))
            {
                doorAnim.SetBool("Lock", false);
                gameObject.transform.parent.GetComponent<MouseOnObject>().setHUDName("Door [UNLOCKED]");
            }
            else if (!doorAnim.GetBool("Lock"))
            {
                doorAnim.SetBool("Lock", true);
                gameObject.transform.parent.GetComponent<MouseOnObject>().setHUDName("Door [LOCKED]");
            }
        }
    }
}

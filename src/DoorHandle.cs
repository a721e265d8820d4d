/*
 * Toggles the parent Animator's Opened flag on click: an open door closes, and a closed one opens
 * only while Lock is false.
 */
using UnityEngine;

public class DoorHandle : MonoBehaviour, IInteractive
{
    public GameObject doorLock;
    public Animator doorAnim;

    // Use this for initialization
    void Start()
    {
        // Replaces any Inspector-assigned Animator with the parent's.
        doorAnim = gameObject.transform.parent.GetComponent<Animator>();
    }
	
    public void actionOnClick()
    {
        if (doorAnim.GetBool("Opened"))
        {
            Debug.Log("Door is OPENED. CLOSE it.");
            doorAnim.SetBool("Opened", false);
        }
        else if (!doorAnim.GetBool("Lock"))
        {
            doorAnim.SetBool("Opened", true);
        }
    }
}

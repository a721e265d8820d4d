/*
 * Opens a double door once every listed mechanism matches its success position and lockBroken is
 * set. Start gathers a DoorMechanism from each object. Each mechanism click calls CheckIfLocked,
 * which recomputes allMechsInPlace from scratch.
 */
using UnityEngine;
using System.Collections.Generic;

public class DoorPuzzle : MonoBehaviour, IInteractive
{
    public GameObject[] objects = new GameObject[16];
    public Animator leftDoorAnim;
    public Animator rightDoorAnim;

    public bool doorOpened;
    public bool lockBroken;
    public bool allMechsInPlace;
    public int mechanismProgress;

    private List<DoorMechanism> mechanisms = new List<DoorMechanism>();
	
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < objects.Length; i++)
        {
            // Each slot needs an object with a DoorMechanism, because CheckIfLocked reads every
            // entry.
            mechanisms.Add(objects[i].GetComponent<DoorMechanism>());
        }
    }

	public void actionOnClick()
    {
    }

    public void CheckIfLocked()
    {
        for (int i = 0; i < mechanisms.Count; i++)
        {
            // The first mismatch ends the check, so the doors stay shut.
            if (mechanisms[i].extended != mechanisms[i].successPosition)
            {
                Debug.Log("At least one mechanism is still in it's incorrect position.");
                allMechsInPlace = false;
                return;
            }
        }
        allMechsInPlace = true;

        if (lockBroken && allMechsInPlace)
        {
            Debug.Log("Hooray! The door will now open.");
            doorOpened = true;

            leftDoorAnim.SetTrigger("Open");
            rightDoorAnim.SetTrigger("Open");
        }
    }
}

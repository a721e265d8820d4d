/*
 * One puzzle mechanism: each click flips its extended state, mirrors it to its own Animator and
 * asks the DoorPuzzle to re-check all mechanisms.
 */
using UnityEngine;

public class DoorMechanism : MonoBehaviour, IInteractive
{
    public bool extended;
    public DoorPuzzle doorPuzzle;
    public bool successPosition;

    private Animator anim;
    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        anim.SetBool("Extended", extended);
    }

    public void actionOnClick()
    {
        if (extended)
        {
            extended = false;
        }
        else if (!extended)
        {
            extended = true;
        }

        anim.SetBool("Extended", extended);
        doorPuzzle.CheckIfLocked();
    }
}

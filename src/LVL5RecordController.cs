/*
 * Keeps the last four direction presses and opens the LVL5Controller's doors once they match
 * correctCode1, checking after every press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


public class LVL5RecordController : MonoBehaviour
{
    private LVL5Controller lvl5Controller;
    public AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        lvl5Controller = GameObject.Find("LVL5Controller").GetComponent<LVL5Controller>();
    }


    public int[] input = new int[4];
    public int[] correctCode1;

    // Scroll Field Controller Methods
    public void directionPressed(int directionIndex)
    {
        Debug.Log("Input: " + directionIndex + ". Array: " + input);

        //Scroll Input FIFO for direction codes
        input[3] = input[2]; 
        input[2] = input[1]; 
        input[1] = input[0]; 
        // Newest press goes to index 0: pressing 1, 2, 3, 4 gives {4, 3, 2, 1}, so correctCode1 is
        // stored newest-first.
        input[0] = directionIndex;


        compareStrings();

    }

    /// <summary>
    /// Having no yield, it runs at once when called; SequenceEqual also requires equal lengths.
    /// </summary>
    public IEnumerator compareStrings()
    {
        Debug.Log("Compare coroutine runnings");
        var equal = Enumerable.SequenceEqual(input, correctCode1);
        if (equal)
        {
            lvl5Controller.OpenDoors();
            return null;
        }

        return null;
    }

}

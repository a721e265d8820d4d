/*
 * Clicking the lever fires its own pull trigger and the gates' open trigger, while the sound plays
 * separately through leverPullSound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoGateLever : MonoBehaviour, IInteractive {
	Animator anim;

	public Animator gatesAnim;
	public AudioSource audio;  

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();

	}

	public void actionOnClick()
	{
		Debug.Log("Lever Pulled");
		anim.SetTrigger("LeverPull");
		gatesAnim.SetTrigger("OpenGates");

	}

	public void leverPullSound()
	{
		audio.Play();
	}
}

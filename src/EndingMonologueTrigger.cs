/*
 * Reveals the assigned text log object when any collider enters this object's trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndingMonologueTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        textLogObject.SetActive(true);
    }

    public GameObject textLogObject;
    public Text textLog;
    public Color textColor;
    
}

/*
 * Reveals text on both TextMeshes, more characters as game time passes.
 */
using UnityEngine;
 
public class Typing : MonoBehaviour
{ 
    // Use this for initialization
    void Start()
    { 
    }
 
    // Update is called once per frame
    void Update()
    { 
        // Counts from game start: at speed 0.5, ten seconds show five characters; the clamp keeps
        // Substring in range.
        int length = (int)(Time.time * speed);
 
        if(length > text.Length)
            length = text.Length;
 
        string shownText = text.Substring(0,length);
 
        tm1.text = shownText;
        tm2.text = shownText;
    }
     
    [TextArea(3, 10)]
    public string text;
    public TextMesh tm1;
    public TextMesh tm2;
    public float speed = 0.5f;
}

/*
 * Types messageArray into a UI Text one letter at a time, playing a sound per non-space letter.
 * Each message runs in its own coroutine, which on finishing starts the next message at once or
 * after a left click. Beginning the last message requests the end scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MonologueTextLog : MonoBehaviour
{
    [SerializeField] public Message[] messageArray;
    public AudioSource audio;
    public List<string> StringList = new List<string>();
    public bool isTyping;
    public Text textLog;
    int currentChar;
    char[] charArray;
    public int messageIndex;
    public DemoData demoData;
    public int endSceneIndex;


    // Start is called before the first frame update
    void Start()
    {
        demoData = GameObject.Find("DemoData").GetComponent<DemoData>();
        audio = GetComponent<AudioSource>();
        textLog = gameObject.GetComponent<Text>();

        startScrollingCoroutine();
    }

    // Start scrolling from the first message log
    public void startScrollingCoroutine()
    {
        // Needs at least one message, since index 0 is read without a check.
        messageIndex = 0;
        StartCoroutine(TypeText( messageArray[messageIndex].getMessage(), messageArray[messageIndex].getScrollSpeed() ));
    }

    // Method to scroll text
    public IEnumerator TypeText(string message, float textSpeed) {
        Debug.Log(messageIndex);

        //New line
        textLog.text = textLog.text + "\n";

        //Stop at last message
        if (messageIndex >= messageArray.Length-1)
        {            
            Debug.Log("Load final scene!!");
            // Requested as the last message starts; with one message that is the first.
            SceneManager.LoadScene(endSceneIndex);
        }
        
        // Every "$" in the message is replaced by the name from DemoData before typing.
        foreach (char letter in message.Replace("$",demoData.GetName()).ToCharArray()) {
            isTyping = true;

            if (audio != null)
            {
                if ( letter.ToString() != " " ){
                    audio.Play();
                }
            }

            textLog.text += letter;
            // Each letter waits textSpeed seconds, so 20 letters at 0.05 take about one second.
            yield return new WaitForSeconds(textSpeed);
        }


        if(messageIndex < messageArray.Length - 1)
        {
            
            if(!messageArray[messageIndex].getClickToProgress())
            {
                messageIndex++;
                StartCoroutine(TypeText(messageArray[messageIndex].getMessage(), messageArray[messageIndex].getScrollSpeed()));
                yield return null;
            } 
            else
            {
                textLog.text += "\n*CLICK*";
                // GetMouseButtonDown is true only on the press frame, so this polls once per
                // frame.
                while (!Input.GetMouseButtonDown(0))
                {
                    yield return null;
                }
                string wholeText =  textLog.text;
                // Strips the eight-character marker added above (newline plus *CLICK*), restoring
                // the text before the next message.
                wholeText = wholeText.Substring(0, wholeText.Length - 8);

                textLog.text = wholeText;
                messageIndex++;
                StartCoroutine(TypeText(messageArray[messageIndex].getMessage(), messageArray[messageIndex].getScrollSpeed()));
            }

            
            yield return null;
        }

        isTyping = false;
    }

}

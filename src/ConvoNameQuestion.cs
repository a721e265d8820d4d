/*
 * Runs the conversation step that asks for the player's name. It types its messages into the
 * shared log the same way a conversation block does, waiting for Enter where a message asks. It
 * then types the question and turns on the terminal input. On Enter the submitted text is
 * upper-cased and accepted if it has one to nine characters. An accepted name is stored in
 * DemoData and PlayerPrefs, the response prefab is spawned and this object is destroyed. Any other
 * input types a hint and restarts the question.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ConvoNameQuestion : MonoBehaviour {
    public InTerminalControl terminalController;
    public DemoData demoData;
    public ConvoBranch convoBranch;


    [SerializeField]
    public Message[] messagesInBlock;

    [SerializeField]
    public ConvoBlock nextBlock;

    [SerializeField]
    public Question theQuestion;

    [SerializeField]
    public Answer[] theAnswers;

    [SerializeField]
    public GameObject nameResponse;

    public GameObject logObject;
    public Text logText;
    public AudioSource logAudio;

    public GameObject playerInputObj;
    public InputField playerInputBox;
    public string inputtedText;

    // Use this for initialization
    void Start () {
        // Lookups by object name; a missing object makes these lines throw.
        demoData = GameObject.Find("DemoData").GetComponent<DemoData>();
        terminalController = GameObject.Find("TERMINAL CONTROLLER").GetComponent<InTerminalControl>();

        logObject = GameObject.Find("Text Log");
        logAudio = logObject.GetComponent<AudioSource>();
        logText = logObject.GetComponent<Text>();
        StartScrollingCoroutine(messagesInBlock);
    }
    
    public void StartScrollingCoroutine(Message[] messageArrayParam) {
        StartCoroutine(TypeTextBlock(messageArrayParam));
    }
    
    // Update is called once per frame
    void Update () {

    }

	public string EnteredCommand(string command) {     
        // Lowercases and clears playerInputBox, which Start does not assign, so it has to be set
        // in the inspector.
        inputtedText = command.ToLower();

        playerInputBox.text = string.Empty;
        return inputtedText;
	}
 
   

    public IEnumerator TypeTextBlock(Message[] messageArray)
    {
        foreach (Message message in messageArray)
        {
            logText.text += "\n";
            terminalController.userInputState(false);
            // Messages are typed exactly as written, with no "$" name substitution.
            foreach (char letter in message.getMessage().ToCharArray())
            {
                if (logAudio != null)
                {
                    if (letter.ToString() != " ")
                        logAudio.Play();
                }
                logText.text += letter;
                yield return new WaitForSeconds(message.getScrollSpeed());
            }

            if (message.getClickToProgress() == false) {
                yield return null;
            } else {
                logText.text += "\n[ENTER]";

                while (!Input.GetKeyDown(KeyCode.Return))
                {
                    yield return null;
                }

                string wholeText = logText.text;
                // Strips the 8 characters of "\n[ENTER]" once Enter is pressed.
                wholeText = wholeText.Substring(0, wholeText.Length - 8);
                logText.text = wholeText;
            }
            
        }

            

        // On the null path the next block is spawned and this object stays in the scene.
        if (theQuestion != null) {
                StartCoroutine(TypeQuestion(theQuestion));
        } else {
								Instantiate(nextBlock);
        } 
    }

    private void restartQuestion() {
				// Stops every coroutine on this behaviour before the new question starts; stopping
				// after StartCoroutine would also stop the new one.
				StopAllCoroutines();
				StartCoroutine(TypeQuestion(theQuestion));
    }



    public IEnumerator TypeQuestion(Question questionParam) {
        Debug.Log("Question firing now.");
        terminalController.userInputState(false);
        // When theQuestion is null, typing is skipped and control falls through to the error lines
        // at the end.
        if (theQuestion != null) {
            logText.text += "\n";
            char [] questionCharArray = questionParam.getQuestion().ToCharArray();

            foreach(char letter in questionCharArray){
              if (logAudio != null) {
                if (letter.ToString() != " "){
                  logAudio.Play();
                }				
              }
              logText.text += letter;
              yield return new WaitForSeconds(questionParam.getScrollSpeed());
            }

            terminalController.userInputState(true);
        
            while(true){
                if (Input.GetKeyDown(KeyCode.Return))
                {
                    // EnteredCommand lowercases the text and ToUpper restores capitals, so "sam"
                    // becomes "SAM".
                    string nameInput = terminalController.EnteredCommand().ToUpper();
                    yield return null;
                    Debug.Log("inputtedText name is: " + nameInput);
                    logText.text = logText.text +"\n"+ nameInput.ToUpper();
                    // Accepts lengths 1 to 9: an empty entry and a 10-character entry are both
                    // rejected.
                    if(nameInput.Length < 10 && nameInput.Length > 0) {
                        demoData.SetName(nameInput);
                        // Saved under the key "PlayerName" in PlayerPrefs as well as in DemoData.
                        PlayerPrefs.SetString("PlayerName", nameInput);
                        Debug.Log("This name is: '" + nameInput + "', works.");
                        Instantiate(nameResponse);
                        // Halts this behaviour's coroutines before the object is destroyed at the
                        // end of the frame.
                        StopAllCoroutines();
                        Destroy(this.gameObject);
                    } else {
                        logText.text += "\n";
                        char [] errMsg = "[[INVALID ARGUMENT]] - (HINT -YOUR NAME CAN BE FOUND ON YOUR BIRTH CERTIFICATE OR OTHER DOCUMENT OF IDENTIFICATION.)".ToCharArray();
                        foreach(char letter in errMsg)
                        {
                            if (logAudio != null)
                            {
                                if (letter.ToString() != " ")
                                    logAudio.Play();
                            }
                            logText.text += letter;

                            yield return new WaitForSeconds(0.01f);
                        }
                        // Starts a fresh question coroutine; the lines after this still run in the
                        // current frame.
                        restartQuestion();
                    }
                    StopCoroutine(TypeQuestion(theQuestion));
                    yield break;
                }
                yield return null;
            }
        }

		// Reached only when theQuestion is null, because the loop above leaves only through yield
		// break.
		Debug.Log("Answer is invalid...");
		logText.text += "\n";

		terminalController.userInputState(false);

		char [] errMessage = "[[INVALID ANSWER]]".ToCharArray();
		foreach(char letter in errMessage)
		{
		    if (logAudio != null)
		    {
		        if (letter.ToString() != " ")
		            logAudio.Play();
		    }
		    logText.text += letter;

			yield return new WaitForSeconds(0.01f);
		}

		// Starts the question over, which returns here again while theQuestion is still null.
		restartQuestion();
		yield break;
    }
};

/*
 * Plays one block of a scripted terminal conversation. A coroutine types each message into the
 * shared log one letter at a time with a click sound, and it can show an image or add a query
 * along the way. Where a message asks, it waits for Enter. When all messages are typed it either
 * types the question or spawns the next block and destroys itself. The question coroutine turns on
 * the terminal input and reads the command submitted on Enter. It spawns the block of the first
 * matching answer, or types an error and asks again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ConvoBlock : MonoBehaviour {
    public InTerminalControl terminalController;
    public QueryList queryList;
    public DemoData demoData;

    [SerializeField]
    public Message[] messagesInBlock;

    [SerializeField]
    public GameObject nextBlockIfNoQ;

    [SerializeField]
    public Question theQuestion;

    [SerializeField]
    public Answer[] theAnswers;

    public GameObject logObject;
    public Text logText;
    public AudioSource logAudio;

    public GameObject playerInputObj;
    public InputField playerInputBox;
    public string inputtedText;

    // Use this for initialization
    void Start () {
        // Objects are found by name, so they must exist in the scene when this block starts or
        // these calls throw.
        demoData = GameObject.Find("DemoData").GetComponent<DemoData>();
        terminalController = GameObject.Find("TERMINAL CONTROLLER").GetComponent<InTerminalControl>();

        logObject = GameObject.Find("Text Log");
        logAudio = logObject.GetComponent<AudioSource>();
        logText = logObject.GetComponent<Text>();
        // Typing begins as soon as the block is created, so spawning a block is enough to play it.
        StartScrollingCoroutine(messagesInBlock);
    }
    
    public void StartScrollingCoroutine(Message[] messageArrayParam) {
        StartCoroutine(TypeTextBlock(messageArrayParam));
    }
    
    // Update is called once per frame
    void Update () {

    }

    public IEnumerator TypeTextBlock(Message[] messageArray)
    {
        foreach (Message message in messageArray)
        {
						// An index of 0 means no image, so slot 0 of the controller's images is
						// never shown from here; queries follow the same zero rule.
						if(message.getImageIndex()!= 0){
							terminalController.ShowImage(message.getImageIndex());
						}

						if(message.getQueryIndex() != 0){
							Debug.Log("Query at index " + message.getQueryIndex() + "SHOULD be firing.");
							GameObject.Find("QueryList").GetComponent<QueryList>().AddQuery(message.getQueryIndex());
						}

            logText.text += "\n";
						message.getMessage().Replace("$", demoData.GetName());
            // Player input stays hidden while text is typing.
            terminalController.userInputState(false);
            // Each "$" becomes the player's name, so "HELLO $" with the name "BOB" types "HELLO
            // BOB".
            foreach (char letter in message.getMessage().Replace("$", demoData.GetName()).ToCharArray())
            {
                if (logAudio != null)
                {
                    // Spaces are typed without a sound.
                    if (letter.ToString() != " ")
                        logAudio.Play();
                }
                logText.text += letter;
                // The wait per letter is the message's scroll speed, so 20 letters at 0.05 take
                // about one second.
                yield return new WaitForSeconds(message.getScrollSpeed());
            }

            if (message.getClickToProgress() == false) {
                yield return null;
            } else {
                logText.text += "\n[ENTER]";

                // GetKeyDown is true only in the frame of the press, so it is polled once per
                // frame.
                while (!Input.GetKeyDown(KeyCode.Return))
                {
                    yield return null;
                }

                string wholeText = logText.text;
                // Removes the 8 characters of "\n[ENTER]" (a newline plus seven) so the prompt
                // disappears before the next message.
                wholeText = wholeText.Substring(0, wholeText.Length - 8);
                logText.text = wholeText;
            }
            
        }

            

        // An empty question text selects the no-question branch.
        if (theQuestion.getQuestion() != string.Empty) {
                Debug.Log("Messages are finished. Now ask question.");
                StartCoroutine(TypeQuestion(theQuestion));
        } else {
                Debug.Log("Messages now finished. No question, so instantiating next block....");
                Instantiate(nextBlockIfNoQ);
                Destroy(this.gameObject);
        } 
    }

    private void restartQuestion() {
			StopCoroutine(TypeQuestion(theQuestion));
			StartCoroutine(TypeQuestion(theQuestion));
    }

    public IEnumerator TypeQuestion(Question questionParam) {
        Debug.Log("Question firing now.");
        terminalController.userInputState(false);

        logText.text += "\n";
				char [] questionCharArray = questionParam.getQuestion().Replace("$", demoData.GetName()).ToCharArray();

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
        while (true) {
            if (Input.GetKeyDown(KeyCode.Return))
            {
                // Returns the field's text lowercased and clears the field.
                inputtedText = terminalController.EnteredCommand();
                yield return null;
				Debug.Log("inputtedText is: " + inputtedText);
								// The answer is echoed to the log in upper case.
								logText.text = logText.text +"\n"+ inputtedText.ToUpper();

                for (int i = 0; i < theAnswers.Length; i++)
                    {
										// The input is lowercase, so an answer stored with any
										// capital letter can never match.
										if(inputtedText == theAnswers[i].GetAnswer()){
											Debug.Log("This answer: '" + inputtedText + "', works.");
											Instantiate(theAnswers[i].GetAssociatedAnswerBlock());
											Destroy(this.gameObject);
											yield break;
										}

                    }
					
								Debug.Log("Answer is invalid...");

                    
								logText.text += "\n";
								terminalController.userInputState(false);

								char [] errMsg = "[[INVALID ANSWER]]".ToCharArray();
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

								// A wrong answer retypes the whole question from its first letter.
								restartQuestion();
								yield break;
            }
        yield return null;
        }
    }


};

/*
 * Central terminal controller that the conversation scripts call. One second after Start it spawns
 * the intro or the standard terminal prefab, depending on the level and DemoData progress. It
 * keeps focus on the player input field, which scripts show or hide with userInputState and read
 * with EnteredCommand. It also shows images by index and turns on UI elements by numeric code.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InTerminalControl : MonoBehaviour {
    public int currentMenu;
    public float inputDelay;
    public bool allowInput;
    public GameObject playerInputObject;
    public InputField playerInputField;
    public Text introCrawl;
    public Text dreamList;
    public GameObject queryList;
    public GameObject levelList;
    public GameObject logo;
    public GameObject pluginList;
    public GameObject whiteBG;
    public Text pleaseEnterCommand;
    public Text spaceToSkip;
    public GameData gd;
    public DemoData dd;
    public Image pleaseSelect;
    public Image machineDream;
    public GameObject[] images;

    public int terminalLevel;
    public GameObject terminalIntro;
    public GameObject terminalStandard;

    public bool inDialogue;

    /// <summary>
    /// Awake runs before any Start, so DemoData is ready when startTerminal runs.
    /// </summary>
    void Awake() {
        dd = GameObject.Find("DemoData").GetComponent<DemoData>();
    }
    // Use this for initialization
    void Start () {
        currentMenu = 1;
        Invoke("startTerminal", 1);
        playerInputField = playerInputObject.GetComponent<InputField>();
        Cursor.visible = false;
        Invoke("allowUserInput", inputDelay);
    }
    
		void startTerminal(){
			// Short-circuit: level 0 always gets the intro, and the status lookup never receives
			// -1. At level 3 the status of level 2 is checked, and false also means the intro.
			if(terminalLevel == 0 || !dd.GetTerminalIntroStatus(terminalLevel - 1)) {
				Instantiate(terminalIntro);
			} else {
                Instantiate(terminalStandard);
            }
		}


    /// <summary>
    /// The index must lie within images; ConvoBlock passes only nonzero indices.
    /// </summary>
    public void ShowImage(int imageIndex){
    	images[imageIndex].SetActive(true);
    }

    public void HideAllImages(){
    	Debug.Log("Hiding all images.");
    	for(int i = 0; i < images.Length; i++){
    		// Empty slots in the array are skipped.
    		if(images[i] != null){
    			images[i].SetActive(false);
    		}
    	}


    }

    /// <summary>
    /// Codes 1 to 5 each turn on one element; any other value does nothing.
    /// </summary>
    public void activateElement(int elementParam) {
    	if(elementParam == 1) {
    	    queryList.SetActive(true);
    	}
    	if(elementParam == 2) {
    	    levelList.SetActive(true);
    	}
    	if(elementParam == 3) {
    	    logo.SetActive(true);
    	}
    	if(elementParam == 4) {
    	    pluginList.SetActive(true);
    	}
    	if(elementParam == 5) {
    	    whiteBG.SetActive(true);
    	}
    }

    public void AddToQueryList(string queryParam) {
			// Adds the query on a new line of the Text on the object named "QueryList"; that
			// object needs a Text component.
			GameObject.Find("QueryList").GetComponent<Text>().text += "\n" + queryParam;
    }

    void allowUserInput () {
        allowInput = true;
    }

    public void userInputState (bool state) {
        // The text is cleared whether the input is shown or hidden, so each new prompt starts
        // empty.
        playerInputField.text = string.Empty;
        playerInputObject.SetActive(state);
    }

    // Update is called once per frame
    void Update () {
        if(!playerInputField.isFocused && allowInput) { //Put input focus on main terminal input component
                playerInputField.ActivateInputField();
        }
        if(playerInputField.text != string.Empty && Input.GetKeyDown(KeyCode.Return)) {
            
        }
    }

    public string EnteredCommand () {
        // Lowercased, then the field is cleared so the next read starts empty.
        string command = playerInputField.text.ToLower();
        Debug.Log("Command entered: " + command);
        playerInputField.text = string.Empty;

        // kill and quit act only outside dialogue, but the command is returned in either case so
        // the caller can match it.
        if(!inDialogue) {
            if(command == "kill") {
                pleaseEnterCommand.text = "KiLL mE.";
            }

            if(command == "quit") {
                SceneManager.LoadScene(gd.sceneIndex, LoadSceneMode.Single);
            }
        }

        return command;
    }
}

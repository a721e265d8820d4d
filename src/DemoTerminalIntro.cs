/*
 * Drives an intro terminal screen through a menu number that decides which intro elements are
 * shown. Space switches from the intro crawl to the selection screen. After inputDelay seconds the
 * input field keeps focus, and a command typed into it is handled when Enter is pressed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DemoTerminalIntro : MonoBehaviour {
    /// <summary>
    /// Only 1 (intro crawl) and 2 (selection screen) are handled; Space moves from 1 to 2.
    /// </summary>
    public int currentMenu;
    public float inputDelay;
    public string enteredString;
    public bool allowInput;
    public InputField mainInputField;
    public Text introCrawl;
    public Text dreamList;
    public Text commandList;
    public Text pluginList;
    public Text pleaseEnterCommand;
    public Text spaceToSkip;
    public GameData gd;
    public Image pleaseSelect;
    public Image machineDream;
    

    // Use this for initialization
    void Start () {
        currentMenu = 1;
        Cursor.visible = false;
        // Invoke calls allowUserInput by name after inputDelay seconds.
        Invoke("allowUserInput", inputDelay);
        // Found by tag; its sceneIndex is used by the quit command.
        gd = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
    }
    
    void allowUserInput () {
        allowInput = true;
    }

    // Update is called once per frame
    void Update () {
		
        if(currentMenu == 1) {
            introCrawl.enabled = true;
            spaceToSkip.enabled = true;
            pleaseSelect.enabled = false;
            machineDream.enabled = false;

            if(Input.GetKeyDown(KeyCode.Space)){
                currentMenu = 2;
            }
        }

        if(currentMenu == 2) {
            introCrawl.enabled = false;
            spaceToSkip.enabled = false;
            pleaseSelect.enabled = true;
            machineDream.enabled = true;
        }

        // Focus is forced back every frame once allowed, so keystrokes always reach the field.
        if(!mainInputField.GetComponent<InputField>().isFocused && allowInput) { //Put input focus on main terminal input component
                mainInputField.ActivateInputField();
        }
        // Enter does nothing while the field is empty.
        if(mainInputField.text != string.Empty && Input.GetKeyDown(KeyCode.Return)) { //Take input component's string
            EnteredCommand(mainInputField.text.ToLower());
        }
    }

    void EnteredCommand (string command) {
				Debug.Log("Command entered: " + command);
                enteredString = command;
                mainInputField.text = string.Empty;

                // Only the exact lowercase words "kill" and "quit" act; other commands are just
                // logged and cleared.
                if(command == "kill") {
                    pleaseEnterCommand.text = "KiLL mE.";
                }

                if(command == "quit") {
                    SceneManager.LoadScene(gd.sceneIndex, LoadSceneMode.Single);
                }

    }
}

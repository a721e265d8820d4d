/*
 * On click, records the target build index in the GameData-tagged object, then loads that scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoorToNewScene : MonoBehaviour, IInteractive
{
    public int sceneToLoad;
    GameData gd;
	// Use this for initialization
	void Start ()
    {
        gd = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
	}
	
    public void actionOnClick()
    {
        gd.sceneIndex = sceneToLoad;
        SceneManager.LoadScene(sceneToLoad);
    }
}

/*
 * Drives each room script the way the engine would, by sending mouse messages, trigger entries and
 * animation-event calls and by stepping frames, then checks the Animator flags, texts, active
 * scene and surviving objects the scripts leave behind. Every test starts with EngineDriver.Clear
 * and builds its own objects, setting by hand the public fields a scene would normally wire.
 * Clickable and Click are the shared helpers: the first builds an object carrying MouseOnObject
 * plus the script under test, and the second delivers OnMouseDown to it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rooms' scripts, started as Unity starts them: clicks through MouseOnObject, triggers, animation
/// events, buttons and the frame loop.
/// </summary>
public class WorldTests
{
    /// <summary>
    /// A clickable object with the script T, under the given parent if there is one.
    /// </summary>
    static T Clickable<T>(string name, GameObject parent = null) where T : Component, new()
    {
        var part = new GameObject(name);
        // With no parent given, the null-conditional yields null, so the new object stays at the
        // scene root.
        part.transform.parent = parent?.transform;
        part.AddComponent<MouseOnObject>();
        return part.AddComponent<T>();
    }

    static void Click(Component target)
    {
        // SendMessage reaches every component on the object, so MouseOnObject and the tested
        // script both receive the same OnMouseDown.
        target.gameObject.SendMessage("OnMouseDown");
    }

    [Fact]
    public void DoorsOpenAndCloseByTheHandleLockOnlyWhileClosedAndShowTheLockOnTheHud()
    {
        EngineDriver.Clear();
        var hud = new GameObject("HUD").AddComponent<Text>();
        var door = new GameObject("Door");
        var anim = door.AddComponent<Animator>();
        var hover = door.AddComponent<MouseOnObject>();
        hover.hudName = "Door [UNLOCKED]";
        hover.hudText = hud;
        var handle = Clickable<DoorHandle>("Handle", door);
        var doorLock = Clickable<DoorLock>("Lock", door);
        EngineDriver.Frame(0.01f);

        // The sequence checks that the lock works only on a closed door: the handle opens, a lock
        // click while open leaves Lock false, the handle closes, the lock then sets Lock, and the
        // handle can no longer open.
        Click(handle);
        Assert.True(anim.GetBool("Opened"));
        Click(doorLock);
        Assert.False(anim.GetBool("Lock"));
        Click(handle);
        Assert.False(anim.GetBool("Opened"));
        Click(doorLock);
        Assert.True(anim.GetBool("Lock"));
        Click(handle);
        Assert.False(anim.GetBool("Opened"));

        // hudName is set as UNLOCKED, yet hovering the locked door shows LOCKED, so the label
        // follows the lock state. Leaving clears the HUD to an empty string, and unlocking brings
        // the UNLOCKED label back.
        door.SendMessage("OnMouseEnter");
        Assert.Equal("Door [LOCKED]", hud.text);
        door.SendMessage("OnMouseExit");
        Assert.Equal("", hud.text);
        Click(doorLock);
        door.SendMessage("OnMouseEnter");
        Assert.Equal("Door [UNLOCKED]", hud.text);
    }

    [Fact]
    public void PuzzleDoorsOpenOnceEveryMechanismIsInPlaceAndTheLockIsBroken()
    {
        EngineDriver.Clear();
        var puzzle = new GameObject("Puzzle").AddComponent<DoorPuzzle>();
        puzzle.leftDoorAnim = new GameObject("Left Door").AddComponent<Animator>();
        puzzle.rightDoorAnim = new GameObject("Right Door").AddComponent<Animator>();
        DoorMechanism[] mechanisms = { Clickable<DoorMechanism>("Mechanism 1"), Clickable<DoorMechanism>("Mechanism 2") };
        foreach (DoorMechanism m in mechanisms)
        {
            m.gameObject.AddComponent<Animator>();
            m.doorPuzzle = puzzle;
        }
        // The asserts imply that a mechanism is in place when its extended state matches
        // successPosition. Clicking mechanism 0 extends it to match, and mechanism 1 already
        // matches while retracted, so allMechsInPlace is true, but the doors stay shut while the
        // lock is intact.
        mechanisms[0].successPosition = true;
        puzzle.objects = mechanisms.Select(m => m.gameObject).ToArray();
        EngineDriver.Frame(0.01f);

        Click(mechanisms[0]);
        Assert.True(mechanisms[0].GetComponent<Animator>().GetBool("Extended"));
        Assert.True(puzzle.allMechsInPlace);
        Assert.False(puzzle.leftDoorAnim.GetBool("Open"));
        Click(mechanisms[1]);
        // From here mechanism 1 is out of place. Clicking mechanism 0 twice takes it out and back
        // in, and only the final click on mechanism 1 puts both in place with the lock broken,
        // which opens both doors.
        puzzle.lockBroken = true;
        Click(mechanisms[0]);
        Assert.False(puzzle.leftDoorAnim.GetBool("Open"));
        Click(mechanisms[0]);
        Assert.False(puzzle.leftDoorAnim.GetBool("Open"));
        Click(mechanisms[1]);
        Assert.True(puzzle.leftDoorAnim.GetBool("Open") && puzzle.rightDoorAnim.GetBool("Open"));
    }

    [Fact]
    public void GateLeverPullsAndOpensTheGatesAndPlaysItsSound()
    {
        EngineDriver.Clear();
        var lever = Clickable<DemoGateLever>("Lever");
        var anim = lever.gameObject.AddComponent<Animator>();
        lever.gatesAnim = new GameObject("Gates").AddComponent<Animator>();
        lever.audio = lever.gameObject.AddComponent<AudioSource>();
        EngineDriver.Frame(0.01f);
        Click(lever);
        Assert.True(anim.GetBool("LeverPull"));
        Assert.True(lever.gatesAnim.GetBool("OpenGates"));
        // Called directly, the way the lever animation's event would call it.
        lever.leverPullSound();
        Assert.True(lever.audio.isPlaying);
    }

    [Fact]
    public void DoorToNewSceneStoresAndLoadsTheSceneAndKeepsGameData()
    {
        EngineDriver.Clear();
        var gameData = new GameObject("GameData") { tag = "GameData" }.AddComponent<GameData>();
        Clickable<DoorToNewScene>("Exit").sceneToLoad = 3;
        EngineDriver.Frame(0.01f);
        // Found by name, so the object reached is the one Clickable built.
        GameObject.Find("Exit").SendMessage("OnMouseDown");
        EngineDriver.Frame(0.01f);
        Assert.Equal(3, gameData.sceneIndex);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        // The GameData object outlives the scene load while Exit is gone, and it has recorded the
        // loaded index 3.
        Assert.Same(gameData.gameObject, GameObject.FindGameObjectWithTag("GameData"));
        Assert.Null(GameObject.Find("Exit"));
    }

    [Fact]
    public void DirectionCodeShiftsInNewestFirstAndOpensTheDoorsOnlyInTheRightOrder()
    {
        EngineDriver.Clear();
        var controller = new GameObject("LVL5Controller").AddComponent<LVL5Controller>();
        controller.leftDoorAnim = new GameObject("Left Door").AddComponent<Animator>();
        controller.rightDoorAnim = new GameObject("Right Door").AddComponent<Animator>();
        var record = new GameObject("Record").AddComponent<LVL5RecordController>();
        record.correctCode1 = new[] { 4, 3, 2, 1 };
        EngineDriver.Frame(0.01f);
        // New presses go to the front. Pressing 4, 3, 2, 1 leaves input as 1, 2, 3, 4, which does
        // not match correctCode1.
        foreach (int direction in new[] { 4, 3, 2, 1 })
            record.directionPressed(direction);
        Assert.Equal(new[] { 1, 2, 3, 4 }, record.input);
        Assert.False(controller.leftDoorAnim.GetBool("Open"));
        // Pressing 1, 2, 3, 4 reverses into 4, 3, 2, 1, which equals correctCode1 and opens both
        // doors.
        foreach (int direction in new[] { 1, 2, 3, 4 })
            record.directionPressed(direction);
        Assert.True(controller.leftDoorAnim.GetBool("Open") && controller.rightDoorAnim.GetBool("Open"));
    }

    [Fact]
    public void MonologueTypesTheNameWaitsForAClickAndLoadsTheEndSceneAtTheLastMessage()
    {
        EngineDriver.Clear();
        new GameObject("DemoData").AddComponent<DemoData>().SetName("ANA");
        var monologue = new GameObject("Monologue");
        var text = monologue.AddComponent<Text>();
        var log = monologue.AddComponent<MonologueTextLog>();
        log.endSceneIndex = 5;
        log.messageArray = new[] {
            new Message { message = "HI $", clickToProgress = true },
            new Message { message = "BYE" },
            new Message { message = "END" }
        };
        // The $ in the first message becomes the DemoData name ANA. Because clickToProgress is
        // set, typing stops at *CLICK* and the scene stays at index 0.
        TerminalTests.Run(0.2f);
        Assert.Equal("\nHI ANA\n*CLICK*", text.text);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        // A click with button 0 releases the wait, the rest of the messages follow, and the end
        // scene at index 5 is loaded.
        EngineDriver.Click(0);
        TerminalTests.Run(0.2f);
        Assert.StartsWith("\nHI ANA\nBYE\n", text.text);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void EndingTriggerShowsTheTextLogWhenAnythingEnters()
    {
        EngineDriver.Clear();
        var trigger = new GameObject("Trigger").AddComponent<EndingMonologueTrigger>();
        trigger.textLogObject = TerminalScene.Hidden("Text Log");
        // The collider's object is a bare Player with no tag, so any entering collider reveals the
        // hidden log.
        trigger.gameObject.SendMessage("OnTriggerEnter", new GameObject("Player").AddComponent<Collider>());
        Assert.True(trigger.textLogObject.activeSelf);
    }

    [Fact]
    public void TypingShowsSpeedLettersASecondOnBothTextMeshesUpToTheWholeText()
    {
        EngineDriver.Clear();
        var typing = new GameObject("Typing").AddComponent<Typing>();
        typing.text = "HELLO";
        typing.speed = 2;
        typing.tm1 = new GameObject("Front").AddComponent<TextMesh>();
        typing.tm2 = new GameObject("Back").AddComponent<TextMesh>();
        // At speed 2, one second shows 2 letters on both meshes, giving HE.
        TerminalTests.Run(1, 0.5f);
        Assert.Equal("HE", typing.tm1.text);
        Assert.Equal("HE", typing.tm2.text);
        // Five more seconds would allow 12 letters, but the count stops at the 5 of HELLO.
        TerminalTests.Run(5, 0.5f);
        Assert.Equal("HELLO", typing.tm1.text);
    }

    [Fact]
    public void TrackBlockGoesOnceTheTrainIsMoreThanFiftyPastIt()
    {
        EngineDriver.Clear();
        var train = new GameObject("Train");
        var block = new GameObject("Block");
        block.AddComponent<BlockModuleScript>();
        block.transform.position = new Vector3(0, 0, 100);
        // The train is exactly 50 past the block along z (150 − 100), which is not more than
        // fifty, so the block stays.
        train.transform.position = new Vector3(0, 0, 150);
        EngineDriver.Frame(0.01f);
        Assert.NotNull(GameObject.Find("Block"));
        // At 50.5 past, the next frame removes the block.
        train.transform.position = new Vector3(0, 0, 150.5f);
        EngineDriver.Frame(0.01f);
        Assert.Null(GameObject.Find("Block"));
    }

    [Fact]
    public void VideoQuadLoopsAndPlaysItsMovie()
    {
        EngineDriver.Clear();
        var quad = new GameObject("Quad");
        var movie = new MovieTexture();
        quad.AddComponent<Renderer>().material.mainTexture = movie;
        quad.AddComponent<quadPlay>();
        EngineDriver.Frame(0.01f);
        // The MovieTexture is found through the Renderer's material, and after one frame it is set
        // to loop and playing.
        Assert.True(movie.loop && movie.isPlaying);
    }
}

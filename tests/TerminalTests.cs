/*
 * Drives the terminal scripts frame by frame through EngineDriver and checks what they leave in
 * the Text Log, in the scene and in saved data. Each test first empties the shared scene with
 * EngineDriver.Clear, mostly through Terminal, which builds the scene and puts hidden Intro and
 * Standard prefabs in place. Run, Enter and EngineDriver.Press move time on and feed keys, and a
 * key pressed before a frame reads as down only in that frame. GameObject.Find sees only active
 * objects, so a hidden prefab never matches, and a found "(Clone)" name means a copy was spawned.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the terminal scene does, run through the scripts in a scene built as TerminalScene builds it.
/// </summary>
public class TerminalTests
{
    /// <summary>
    /// Runs frames of step seconds for the given time.
    /// </summary>
    public static void Run(float seconds, float step = 0.01f)
    {
        // Rounding lets a float quotient that lands just off a whole number still count as that
        // number of frames; for example, Run(0.05f) gives 5 frames of 0.01 s.
        for (int i = 0; i < Math.Round(seconds / step); i++)
            EngineDriver.Frame(step);
    }

    /// <summary>
    /// Clear has to come first because the scene, routines and clock are static, and Build adds to
    /// whatever is there. Build also gives DemoData eight false intro flags.
    /// </summary>
    static InTerminalControl Terminal()
    {
        EngineDriver.Clear();
        InTerminalControl terminal = TerminalScene.Build();
        terminal.terminalIntro = TerminalScene.Hidden("Intro");
        terminal.terminalStandard = TerminalScene.Hidden("Standard");
        return terminal;
    }

    /// <summary>
    /// Build leaves "Text Log" active, so Find can reach it.
    /// </summary>
    static string Log()
    {
        return GameObject.Find("Text Log").GetComponent<Text>().text;
    }

    /// <summary>
    /// Types the text into the terminal's input, presses Return and runs on for the given time.
    /// </summary>
    static void Enter(InTerminalControl terminal, string text, float seconds)
    {
        // Press only queues the key, so the first frame of Run sees the text and Return together.
        terminal.playerInputObject.GetComponent<InputField>().text = text;
        EngineDriver.Press(KeyCode.Return);
        Run(seconds);
    }

    [Fact]
    public void TerminalStartPlaysTheIntroOnLevelZeroOneSecondAfterStartElseTheStandardBlock()
    {
        Terminal();
        // Nine frames of 0.1 s bring Time.time to about 0.9, short of the one-second start delay;
        // the next two frames pass it.
        Run(0.9f, 0.1f);
        Assert.Null(GameObject.Find("Intro(Clone)"));
        Run(0.2f, 0.1f);
        Assert.NotNull(GameObject.Find("Intro(Clone)"));
        Assert.Null(GameObject.Find("Standard(Clone)"));

        // Terminal clears the scene again, so the first part's clone and clock are gone.
        InTerminalControl later = Terminal();
        later.terminalLevel = 3;
        // Marking index 2 as seen for terminalLevel 3 is expected to make the standard block play
        // instead of the intro.
        GameObject.Find("DemoData").GetComponent<DemoData>().terminalIntroStatus[2] = true;
        Run(1.1f, 0.1f);
        Assert.NotNull(GameObject.Find("Standard(Clone)"));
        Assert.Null(GameObject.Find("Intro(Clone)"));
    }

    [Fact]
    public void NameQuestionTakesANameInUpperCaseAndAsksAgainWholeAfterAnEmptyOne()
    {
        InTerminalControl terminal = Terminal();
        var question = TerminalScene.Prefab<ConvoNameQuestion>("Name Question");
        question.messagesInBlock = new[] { new Message { message = "HI" } };
        question.theQuestion = new Question { question = "NAME?" };
        question.nameResponse = TerminalScene.Hidden("Response");
        terminal.terminalIntro = question.gameObject;
        // Messages leave scrollSpeed at 0, and 1.2 s covers the one-second delay before the
        // question shows.
        Run(1.2f);
        Assert.EndsWith("\nHI\nNAME?", Log());

        // An empty name is expected to print the hint and then repeat the whole question.
        Enter(terminal, "", 1.5f);
        Assert.EndsWith("\n\n[[INVALID ARGUMENT]] - (HINT -YOUR NAME CAN BE FOUND ON YOUR BIRTH CERTIFICATE OR OTHER DOCUMENT OF IDENTIFICATION.)\nNAME?", Log());

        // Lowercase input is expected to come back uppercased in the log, in DemoData and in
        // PlayerPrefs under "PlayerName".
        Enter(terminal, "ana", 0.1f);
        Assert.EndsWith("\nNAME?\nANA", Log());
        Assert.Equal("ANA", GameObject.Find("DemoData").GetComponent<DemoData>().GetName());
        Assert.Equal("ANA", PlayerPrefs.GetString("PlayerName"));
        // The response is spawned and the question's own clone is gone by the end of the frame.
        Assert.NotNull(GameObject.Find("Response(Clone)"));
        Assert.Null(GameObject.Find("Name Question(Clone)"));
    }

    [Fact]
    public void DialogueBlockTypesTheNameShowsImagesAndQueriesWaitsForEnterAndTakesTheRightAnswer()
    {
        InTerminalControl terminal = Terminal();
        // The name is set before the block spawns, so each $ in messages and question reads ANA.
        GameObject.Find("DemoData").GetComponent<DemoData>().SetName("ANA");
        var block = TerminalScene.Prefab<ConvoBlock>("Block");
        // The first message stops at an [ENTER] prompt and asks for image 2 and query 1, which is
        // "WHO AM I?" in the QueryList that Build makes.
        block.messagesInBlock = new[] {
            new Message { message = "HI $", imageIndex = 2, queryIndex = 1, clickToProgress = true },
            new Message { message = "OK" }
        };
        block.theQuestion = new Question { question = "GO, $?" };
        var after = TerminalScene.Prefab<ConvoBlock>("After");
        after.messagesInBlock = new[] { new Message { message = "GONE" } };
        after.theQuestion = new Question();
        after.nextBlockIfNoQ = TerminalScene.Hidden("Next");
        block.theAnswers = new[] { new Answer { answer = "stay" }, new Answer { answer = "go", associatedAnswerBlock = after.gameObject } };
        terminal.terminalIntro = block.gameObject;
        Run(1.2f);
        Assert.EndsWith("\nHI ANA\n[ENTER]", Log());
        Assert.True(terminal.images[2].activeSelf);
        Assert.False(terminal.images[0].activeSelf);
        // Each added query goes onto the QueryList text after a newline.
        Assert.Equal("\nWHO AM I?", GameObject.Find("QueryList").GetComponent<Text>().text);

        // A bare Return moves past [ENTER]; no input text is needed.
        EngineDriver.Press(KeyCode.Return);
        Run(0.2f);
        Assert.EndsWith("\nHI ANA\nOK\nGO, ANA?", Log());
        Assert.Equal("\nWHO AM I?", GameObject.Find("QueryList").GetComponent<Text>().text);

        Enter(terminal, "left", 0.5f);
        // An answer that matches nothing is echoed in uppercase, followed by the invalid-answer
        // line and the question again.
        Assert.EndsWith("\nGO, ANA?\nLEFT\n[[INVALID ANSWER]]\nGO, ANA?", Log());

        // "GO" is expected to match the stored "go", so answers are compared without regard to
        // case.
        Enter(terminal, "GO", 0.2f);
        Assert.Null(GameObject.Find("Block(Clone)"));
        Assert.EndsWith("\nGO, ANA?\nGO\nGONE", Log());
        Assert.NotNull(GameObject.Find("Next(Clone)"));
        // After has no question, so it is expected to hand on to nextBlockIfNoQ and remove itself.
        Assert.Null(GameObject.Find("After(Clone)"));
    }

    [Fact]
    public void BranchesStartTheFirstIncompleteBranchAndGoWhenAllAreComplete()
    {
        EngineDriver.Clear();
        // The branches are built as active objects, not prefabs, so their Start runs in the first
        // frame.
        var branches = new GameObject("Branches").AddComponent<ConvoBranch>();
        branches.theBranches = new[] {
            new Branch { messageBranch = TerminalScene.Hidden("A"), branchComplete = true },
            new Branch { messageBranch = TerminalScene.Hidden("B") },
            new Branch { messageBranch = TerminalScene.Hidden("C") }
        };
        var done = new GameObject("Done").AddComponent<ConvoBranch>();
        done.theBranches = new[] { new Branch { messageBranch = TerminalScene.Hidden("D") } };
        // With its only branch complete, Done is expected to destroy itself without spawning D.
        done.setBranchCompleteAtIndex(0);
        // One frame runs Start and then the end-of-frame removal.
        EngineDriver.Frame(0.01f);
        Assert.Null(GameObject.Find("A(Clone)"));
        Assert.NotNull(GameObject.Find("B(Clone)"));
        Assert.Null(GameObject.Find("C(Clone)"));
        Assert.NotNull(GameObject.Find("Branches"));
        Assert.Null(GameObject.Find("D(Clone)"));
        Assert.Null(GameObject.Find("Done"));
    }

    [Fact]
    public void EnteredCommandComesBackLowercasedAndActsOnKillAndQuitOnlyOutsideDialogue()
    {
        InTerminalControl terminal = Terminal();
        // GameData's sceneIndex is the scene that quit is expected to load.
        terminal.gd.sceneIndex = 4;
        var field = terminal.playerInputObject.GetComponent<InputField>();
        EngineDriver.Frame(0.01f);
        terminal.inDialogue = true;
        foreach (string command in new[] { "KILL", "Quit" })
        {
            field.text = command;
            // EnteredCommand returns the lowered text and empties the field, in dialogue or not.
            Assert.Equal(command.ToLower(), terminal.EnteredCommand());
            Assert.Equal("", field.text);
        }
        EngineDriver.Frame(0.01f);
        Assert.Equal("", terminal.pleaseEnterCommand.text);
        // In dialogue neither command changes the prompt or requests a load, so scene 0 stays
        // active after the frame.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        terminal.inDialogue = false;
        field.text = "KILL";
        Assert.Equal("kill", terminal.EnteredCommand());
        Assert.Equal("KiLL mE.", terminal.pleaseEnterCommand.text);
        field.text = "Quit";
        Assert.Equal("quit", terminal.EnteredCommand());
        // Quit only requests the load, and it takes effect at the end of this frame.
        EngineDriver.Frame(0.01f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void PanelsImagesInputAndQueriesShowWhatTheTerminalIsAsked()
    {
        InTerminalControl terminal = Terminal();
        EngineDriver.Frame(0.01f);
        GameObject[] panels = { terminal.queryList, terminal.levelList, terminal.logo, terminal.pluginList, terminal.whiteBG };
        for (int i = 0; i < panels.Length; i++)
        {
            // Elements count from 1: element i + 1 shows panels[i] and leaves the earlier panels
            // shown, and the comparison checks exactly those, in order.
            terminal.activateElement(i + 1);
            Assert.Equal(panels.Take(i + 1), panels.Where(p => p.activeSelf));
        }

        // ShowImage is expected to show only the given index, and HideAllImages to hide every
        // image.
        terminal.ShowImage(1);
        Assert.Equal(new[] { false, true, false }, terminal.images.Select(i => i.activeSelf));
        terminal.ShowImage(2);
        terminal.HideAllImages();
        Assert.DoesNotContain(terminal.images, i => i.activeSelf);

        // Build never sets playerInputField, so the terminal is expected to find it by itself
        // during the earlier frame; showing the input clears leftover text.
        terminal.playerInputField.text = "typed early";
        terminal.userInputState(true);
        Assert.True(terminal.playerInputObject.activeSelf);
        Assert.Equal("", terminal.playerInputField.text);

        var queries = GameObject.Find("QueryList");
        // Queries build up on the QueryList text in call order.
        queries.GetComponent<QueryList>().AddQuery(1);
        queries.GetComponent<QueryList>().AddQuery(2);
        Assert.Equal("\nWHO AM I?\nWHERE AM I?", queries.GetComponent<Text>().text);
    }

    [Fact]
    public void IntroScreenShowsTheCrawlUntilSpaceThenTheSelectionAndTakesKillAndQuit()
    {
        EngineDriver.Clear();
        // The intro finds GameData by its tag, and sceneIndex 2 is where quit should lead.
        new GameObject("GameData") { tag = "GameData" }.AddComponent<GameData>().sceneIndex = 2;
        var intro = new GameObject("Intro").AddComponent<DemoTerminalIntro>();
        intro.mainInputField = new GameObject("Input").AddComponent<InputField>();
        intro.introCrawl = new GameObject("Crawl").AddComponent<Text>();
        intro.spaceToSkip = new GameObject("Space To Skip").AddComponent<Text>();
        intro.pleaseEnterCommand = new GameObject("Please Enter Command").AddComponent<Text>();
        intro.pleaseSelect = new GameObject("Please Select").AddComponent<Image>();
        intro.machineDream = new GameObject("Machine Dream").AddComponent<Image>();
        Run(0.05f);
        Assert.True(intro.introCrawl.enabled && intro.spaceToSkip.enabled);
        Assert.False(intro.pleaseSelect.enabled || intro.machineDream.enabled);

        // Space ends the crawl, which disables its texts and enables the selection images.
        EngineDriver.Press(KeyCode.Space);
        Run(0.05f);
        Assert.False(intro.introCrawl.enabled || intro.spaceToSkip.enabled);
        Assert.True(intro.pleaseSelect.enabled && intro.machineDream.enabled);

        intro.mainInputField.text = "KILL";
        EngineDriver.Press(KeyCode.Return);
        // A single frame is enough for the Return to be read and acted on.
        EngineDriver.Frame(0.01f);
        Assert.Equal("KiLL mE.", intro.pleaseEnterCommand.text);
        Assert.Equal("", intro.mainInputField.text);
        intro.mainInputField.text = "quit";
        EngineDriver.Press(KeyCode.Return);
        EngineDriver.Frame(0.01f);
        // The load that quit requests happens at the end of that same frame.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}

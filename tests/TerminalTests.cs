using System;
using UnityEngine;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The terminal scene's jobs, run through the scripts in a scene built as TerminalScene builds it.
/// </summary>
public class TerminalTests
{
    /// <summary>
    /// Runs frames of step seconds for the given time.
    /// </summary>
    public static void Run(float seconds, float step = 0.01f)
    {
        for (int i = 0; i < Math.Round(seconds / step); i++)
            EngineDriver.Frame(step);
    }

    static InTerminalControl Terminal()
    {
        EngineDriver.Clear();
        InTerminalControl terminal = TerminalScene.Build();
        terminal.terminalIntro = TerminalScene.Hidden("Intro");
        terminal.terminalStandard = TerminalScene.Hidden("Standard");
        return terminal;
    }

    [Fact]
    public void TerminalStartPlaysTheIntroOnLevelZeroOneSecondAfterStartElseTheStandardBlock()
    {
        Terminal();
        Run(0.9f, 0.1f);
        Assert.Null(GameObject.Find("Intro(Clone)"));
        Run(0.2f, 0.1f);
        Assert.NotNull(GameObject.Find("Intro(Clone)"));
        Assert.Null(GameObject.Find("Standard(Clone)"));

        InTerminalControl later = Terminal();
        later.terminalLevel = 3;
        GameObject.Find("DemoData").GetComponent<DemoData>().terminalIntroStatus[2] = true;
        Run(1.1f, 0.1f);
        Assert.NotNull(GameObject.Find("Standard(Clone)"));
        Assert.Null(GameObject.Find("Intro(Clone)"));
    }
}

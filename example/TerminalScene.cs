using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what a terminal scene holds, as the scene file would.
/// </summary>
public static class TerminalScene
{
    /// <summary>
    /// DemoData, GameData, the terminal controller with its input, the Text Log, the QueryList,
    /// the panels, the images and the command text. The input starts hidden.
    /// </summary>
    public static InTerminalControl Build()
    {
        new GameObject("DemoData").AddComponent<DemoData>().terminalIntroStatus = new bool[8];
        var gameData = new GameObject("GameData") { tag = "GameData" }.AddComponent<GameData>();
        var log = new GameObject("Text Log");
        log.AddComponent<Text>();
        log.AddComponent<AudioSource>();
        var queries = new GameObject("QueryList");
        queries.AddComponent<Text>();
        queries.AddComponent<QueryList>().queries = new[] { "", "WHO AM I?", "WHERE AM I?" };

        var input = new GameObject("Player Input");
        input.AddComponent<InputField>();
        input.SetActive(false);
        var terminal = new GameObject("TERMINAL CONTROLLER").AddComponent<InTerminalControl>();
        terminal.playerInputObject = input;
        terminal.gd = gameData;
        terminal.pleaseEnterCommand = new GameObject("Please Enter Command").AddComponent<Text>();
        terminal.queryList = Hidden("Query Panel");
        terminal.levelList = Hidden("Level List");
        terminal.logo = Hidden("Logo");
        terminal.pluginList = Hidden("Plugin List");
        terminal.whiteBG = Hidden("White BG");
        terminal.images = new[] { Hidden("Image 0"), Hidden("Image 1"), Hidden("Image 2") };
        return terminal;
    }

    /// <summary>
    /// An inactive object, as a hidden panel or image.
    /// </summary>
    public static GameObject Hidden(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// A prefab: kept inactive, it runs only as a copy made by Instantiate.
    /// </summary>
    public static T Prefab<T>(string name) where T : Component, new()
    {
        return Hidden(name).AddComponent<T>();
    }
}

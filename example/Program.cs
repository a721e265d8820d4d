using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the terminal scene in real time with a short dialogue. Whenever the terminal waits for the
/// player, a line of standard input is typed into it and Return is pressed; the Text Log is printed
/// as it is typed. It ends at the end of its input.
/// </summary>
public static class Program
{
    const float FrameSeconds = 0.02f;

    public static void Main()
    {
        InTerminalControl terminal = TerminalScene.Build();
        terminal.inDialogue = true;

        var intro = TerminalScene.Prefab<ConvoNameQuestion>("Name Question");
        intro.messagesInBlock = new[] { new Message { message = "TERMINAL ONLINE.", scrollSpeed = 0.02f, clickToProgress = true } };
        intro.theQuestion = new Question { question = "PLEASE ENTER YOUR NAME:", scrollSpeed = 0.02f };
        var greeting = TerminalScene.Prefab<ConvoBlock>("Greeting");
        intro.nameResponse = greeting.gameObject;
        terminal.terminalIntro = intro.gameObject;

        greeting.messagesInBlock = new[] {
            new Message { message = "HELLO, $.", scrollSpeed = 0.02f, queryIndex = 1 },
            new Message { message = "THE MACHINE IS DREAMING.", scrollSpeed = 0.02f, imageIndex = 1 }
        };
        greeting.theQuestion = new Question { question = "WILL YOU WAKE IT, $? (YES/NO)", scrollSpeed = 0.02f };
        greeting.theAnswers = new[] {
            new Answer { answer = "yes", associatedAnswerBlock = Reply("THE MACHINE OPENS ITS EYES, $.", greeting) },
            new Answer { answer = "no", associatedAnswerBlock = Reply("THE MACHINE DREAMS ON WITHOUT YOU, $.", greeting) }
        };

        Text log = GameObject.Find("Text Log").GetComponent<Text>();
        InputField field = terminal.playerInputObject.GetComponent<InputField>();
        string shown = "", answered = null;
        while (true)
        {
            EngineDriver.Frame(FrameSeconds);
            Thread.Sleep(TimeSpan.FromSeconds(FrameSeconds));
            if (log.text != shown)
            {
                // Where a prompt was taken out, what follows goes on a new line.
                int same = 0;
                while (same < shown.Length && same < log.text.Length && shown[same] == log.text[same])
                    same++;
                Console.Write((same < shown.Length ? "\n" : "") + log.text.Substring(same));
                shown = log.text;
                continue;
            }
            bool waiting = terminal.playerInputObject.activeSelf || shown.EndsWith("[ENTER]");
            if (!waiting || shown == answered)
                continue;
            string line = Console.ReadLine();
            if (line == null)
                break;
            field.text = line;
            EngineDriver.Press(KeyCode.Return);
            answered = shown;
        }
        Console.WriteLine();
    }

    /// <summary>
    /// A block with one message and an Enter prompt that leads back to next.
    /// </summary>
    static GameObject Reply(string text, ConvoBlock next)
    {
        var reply = TerminalScene.Prefab<ConvoBlock>("Reply");
        reply.messagesInBlock = new[] { new Message { message = text, scrollSpeed = 0.02f, clickToProgress = true } };
        reply.theQuestion = new Question();
        reply.nextBlockIfNoQ = next.gameObject;
        return reply.gameObject;
    }
}

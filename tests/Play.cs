using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example program does and drives it with the program's commands.
/// </summary>
public static class Play
{
    public const string Over = "screens/GameOver/main/";

    public const string Option = "screens/Option/main/";

    /// <summary>A first start, with nothing saved; or, with keepSaved, the next start.</summary>
    public static void Start(bool keepSaved = false)
    {
        if (!keepSaved)
        {
            File.Delete("PlayerPrefs.txt");
        }
        Scene.Load();
        Engine.Frame();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string line in lines)
            {
                Commands.Run(line);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Plays the game-over animation and every star, so that its buttons answer.</summary>
    public static void Animate()
    {
        Run("event screens/GameOver OnEndAnimation show", "event " + Over + "star/active/star0 EndAnimation", "event " + Over + "star/active/star1 EndAnimation", "event " + Over + "star/active/star2 EndAnimation");
    }

    public static void EndRound(int score)
    {
        Run("end " + score);
        Animate();
    }

    public static string Text(string path) => Scene.Find(path).GetComponent<TextMesh>().text;

    public static bool Active(string path) => Scene.Find(path).gameObject.activeInHierarchy;

    public static bool MusicPlaying => Scene.Find("game").GetComponent<AudioSource>().isPlaying;
}

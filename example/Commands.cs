using System;
using UnityEngine;

/// <summary>
/// The engine's part for one typed command: it sets the input, sends animation events and runs
/// the frames that follow. What a command does shows in what the stand-ins print.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        // The fourth word of an event, its argument, keeps the rest of the line.
        string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "tap":
                Transform target = Find(words[1]);
                if (target != null)
                {
                    Touch(target.position.x, target.position.y);
                }
                break;
            case "touch":
                Touch(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "back":
                Input.keyDown = KeyCode.Escape;
                Engine.Frame();
                break;
            case "event":
                Find(words[1])?.gameObject.SendMessage(words[2], (words.Length > 3) ? words[3] : null);
                Engine.Frame();
                break;
            case "end":
                // As the gameplay, which is not here, would end a round.
                GameManager.Instance.Score = int.Parse(words[1]);
                ScreenManager.GetScreen(ScreenName.GameOver).Show();
                Engine.Frame();
                break;
            case "show":
                foreach (Transform root in Scene.Roots)
                {
                    Show(root, "");
                }
                Console.WriteLine("tutorial: " + Tutorial.Instance.step + ", music: " + (Scene.Find("game").GetComponent<AudioSource>().isPlaying ? "playing" : "stopped"));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    private static Transform Find(string path)
    {
        Transform found = Scene.Find(path);
        if (found == null)
        {
            Console.WriteLine("no object at " + path);
        }
        return found;
    }

    /// <summary>
    /// A touch that begins, is held for a frame and ends at one screen point; then a frame without it.
    /// </summary>
    private static void Touch(float x, float y)
    {
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Ended })
        {
            Frame(phase, x, y);
        }
        Engine.Frame();
    }

    /// <summary>One frame with one touch.</summary>
    public static void Frame(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        Engine.Frame();
    }

    /// <summary>
    /// Prints the text of each active object; for a screen, its name.
    /// </summary>
    private static void Show(Transform transform, string path)
    {
        if (!transform.gameObject.activeSelf)
        {
            return;
        }
        path += transform.name;
        TextMesh text = transform.GetComponent<TextMesh>();
        if (transform.GetComponent<IScreen>() != null)
        {
            Console.WriteLine("screen: " + transform.name);
        }
        else if (text != null && text.text != "")
        {
            Console.WriteLine(path + ": " + text.text.Replace("\n", "|"));
        }
        foreach (Transform child in transform)
        {
            Show(child, path + "/");
        }
    }
}

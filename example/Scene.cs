using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene, built as the engine would load it: every object that the scripts look up by name.
/// Positions and sizes are in screen pixels, the camera's world units. Texts stand in for the art
/// of the badge, stars, cups and overlays, so that what is shown can be read.
/// </summary>
public static class Scene
{
    public static readonly List<Transform> Roots = new List<Transform>();

    public static void Load()
    {
        Engine.Clear();
        Roots.Clear();

        Transform hud = Make("hud", null).transform;
        hud.gameObject.AddComponent<UIController>();
        Make("score_icon", hud).AddComponent<Animator>();
        Make("score", hud).AddComponent<TextMesh>();
        Make("level", hud).AddComponent<TextMesh>();
        Transform effects = Make("effects", hud).transform;
        foreach (string name in new[] { "special", "full_energy_partical", "frozzen_energy", "x2", "x3", "full_energy", "miss", "color" })
        {
            Make(name, effects).AddComponent<ParticleSystem>();
        }
        Transform icons = Make("special_icon", hud).transform;
        foreach (string name in new[] { "snail", "x2", "x3" })
        {
            GameObject icon = Make(name, icons);
            icon.AddComponent<SpriteRenderer>();
            Make("label", icon.transform).AddComponent<TextMesh>();
        }

        GameObject tutorial = Make("tutorial", null);
        tutorial.AddComponent<Animator>();
        tutorial.AddComponent<Tutorial>();
        Make("text", tutorial.transform).AddComponent<TextMesh>();
        GameObject readyGo = Make("gogo", tutorial.transform);
        readyGo.AddComponent<Animator>();
        readyGo.AddComponent<TextMesh>();
        readyGo.AddComponent<gogo>();

        Transform screens = Make("screens", null).transform;
        screens.gameObject.AddComponent<ScreenManager>();
        Transform main = AddScreen<GameOver>(screens, "GameOver", "playagain", "leaderboard", "achievement", "about", "option", "facebook", "rate", "invite");
        screens.FindChild("GameOver").GetComponent<GameOver>().backgroundMusic = new AudioClip();
        Make("score", main).AddComponent<TextMesh>();
        Make("best_score", main).AddComponent<TextMesh>();
        Make("high_score", main).AddComponent<TextMesh>().text = "New high score!";
        Transform stars = Make("active", Make("star", main).transform).transform;
        Transform cups = Make("cup", main).transform;
        for (int i = 0; i < 3; i++)
        {
            GameObject gameObject = Make("star" + i, stars);
            gameObject.AddComponent<Animator>();
            gameObject.AddComponent<TextMesh>().text = "*";
            gameObject.AddComponent<star>();
            Make("cup" + i, cups).AddComponent<TextMesh>().text = "cup " + i;
        }
        main = AddScreen<Option>(screens, "Option", "back", "sfx", "music", "vibration");
        foreach (string name in new[] { "sfx", "music", "vibration" })
        {
            Make("disable", main.FindChild(name)).AddComponent<TextMesh>().text = "off";
        }
        AddScreen<About>(screens, "About", "back");
        AddScreen<ExitGame>(screens, "ExitGame", "yes", "no");

        // Last, so that Main starts the game after the HUD and the tutorial have started.
        GameObject game = Make("game", null);
        game.AddComponent<AudioSource>();
        game.AddComponent<SoundManager>();
        game.AddComponent<GameManager>();
        Main entry = game.AddComponent<Main>();
        entry.storeLink = "https://store.example/game";
        entry.gamePic = "https://store.example/game.png";
    }

    /// <summary>
    /// The object at a path of names from a root, such as "screens/GameOver/main/rate"; null when
    /// there is none.
    /// </summary>
    public static Transform Find(string path)
    {
        string[] names = path.Split('/');
        Transform found = Roots.Find(root => root.name == names[0]);
        for (int i = 1; i < names.Length && found != null; i++)
        {
            found = found.FindChild(names[i]);
        }
        return found;
    }

    private static GameObject Make(string name, Transform parent)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        if (parent == null)
        {
            Roots.Add(gameObject.transform);
        }
        return gameObject;
    }

    /// <summary>
    /// A hidden screen whose buttons stand in a column under "main", 200 by 100 pixels each.
    /// </summary>
    private static Transform AddScreen<T>(Transform screens, string name, params string[] buttons) where T : IScreen, new()
    {
        GameObject screen = Make(name, screens);
        screen.SetActive(false);
        screen.AddComponent<Animator>();
        screen.AddComponent<T>();
        Transform main = Make("main", screen.transform).transform;
        for (int i = 0; i < buttons.Length; i++)
        {
            GameObject button = Make(buttons[i], main);
            button.transform.position = new Vector3(540, 300 + 150 * i);
            button.AddComponent<SpriteRenderer>().size = new Vector3(200, 100);
            button.AddComponent<Button>();
        }
        return main;
    }
}

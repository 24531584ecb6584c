using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using static System.FormattableString;

/// <summary>
/// The start: builds the two scenes in code, as the engine would load them, and plays them from
/// typed commands, one a line.
/// </summary>
public static class Program
{
    // The buttons of the open scene: the object each sits on and what a click calls.
    static readonly Dictionary<string, (GameObject, Action)> Buttons = new Dictionary<string, (GameObject, Action)>();
    const string Help = "commands: SECONDS [a] [d] [space], start, again\n";

    public static void Main()
    {
        Open("splash");
        Console.Write(Help);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    /// <summary>
    /// Registers the scenes and loads one of them.
    /// </summary>
    public static void Open(string scene)
    {
        Engine.Scenes["splash"] = Splash;
        Engine.Scenes["scene"] = Game;
        Engine.Load(scene);
    }

    /// <summary>
    /// Carries out one command and returns what the scene shows then.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds;
        if (words.Length == 1 && (words[0] == "start" || words[0] == "again"))
        {
            // A click on a button whose object is hidden does nothing.
            if (Buttons.TryGetValue(words[0], out (GameObject, Action) button) && button.Item1.activeInHierarchy)
            {
                button.Item2();
            }
        }
        else if (words.Length > 0 && float.TryParse(words[0], System.Globalization.CultureInfo.InvariantCulture, out seconds))
        {
            Engine.Keys.UnionWith(words.Skip(1));
            for (int i = 0; i < Math.Round(seconds * 60); i++)
            {
                Engine.Frame(1 / 60f);
            }
            Engine.Keys.Clear();
        }
        else
        {
            return Help;
        }
        return Show();
    }

    // The scene's name and time, then each active object: its name, place and what its parts show.
    static string Show()
    {
        StringBuilder s = new StringBuilder(Invariant($"{Engine.SceneName} {Time.timeSinceLevelLoad:0.00} s\n"));
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            s.Append(Invariant($"  {o.name} {o.transform.position.x:0.00} {o.transform.position.y:0.00}"));
            foreach (Component c in o.components)
            {
                s.Append(c switch
                {
                    SpriteRenderer r => " " + r.sprite?.name + (o.transform.localScale.x < 0 ? " mirrored" : ""),
                    Text t => " \"" + t.text.Replace("\n", "\\n") + "\" " + t.color,
                    CanvasGroup g => Invariant($" alpha {g.alpha:0.00}"),
                    AudioSource a when a.isPlaying => " playing",
                    _ => ""
                });
            }
            s.Append('\n');
        }
        return s.ToString();
    }

    static void Splash()
    {
        Buttons.Clear();
        SplashController splash = new GameObject("SplashController").AddComponent<SplashController>();
        splash.FirstImage = Make("FirstImage", 0, 0).AddComponent<CanvasGroup>();
        splash.FirstAudio = splash.FirstImage.gameObject.AddComponent<AudioSource>();
        splash.SecondImage = Make("SecondImage", 0, 0).AddComponent<CanvasGroup>();
        splash.SecondAudio = splash.SecondImage.gameObject.AddComponent<AudioSource>();
    }

    static void Game()
    {
        GameController game = new GameObject("GameController").AddComponent<GameController>();
        game.GameStartText = Label("GameStartText", 0, 1, "Start");
        game.GameOverText = Label("GameOverText", 0, 1, "GAME OVER\nPlay again");
        Buttons["start"] = (game.GameStartText, game.INPUT_StartGame);
        Buttons["again"] = (game.GameOverText, game.INPUT_PlayAgain);

        Astronaut astronaut = Make("Astronaut", 0, 0).AddComponent<Astronaut>();
        astronaut.transform.localScale = new Vector3(0.2075613f, 0.2075613f, 0.2075613f);
        astronaut.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Astronaut" };
        flame fire = Make("flame", 0, -0.6f).AddComponent<flame>();
        fire.transform.parent = astronaut.transform;
        fire.FlameRenderer = fire.gameObject.AddComponent<SpriteRenderer>();
        fire.gameObject.AddComponent<Collider2D>();
        Blanks(fire, "FlameFrame");
        fire.gameObject.SetActive(false);
        astronaut.flame = fire.gameObject;

        Label("Score", -7, 5, "").AddComponent<score>();
        Label("Message", 0, 3, "").AddComponent<MessageText>();

        Table table = Make("Table", 6, 0).AddComponent<Table>();
        table.TableRenderer = table.gameObject.AddComponent<SpriteRenderer>();
        Blanks(table, "Sprite");
        SignFlicker sign = Make("Sign", -6, 3).AddComponent<SignFlicker>();
        sign.SignRenderer = sign.gameObject.AddComponent<SpriteRenderer>();
        Blanks(sign, "Flicker");
        sign.SignRenderer.sprite = sign.FlickerB;

        // A prefab: not in the scene itself, only its clones are.
        Food food = Make("Food", 0, 0).AddComponent<Food>();
        Engine.Objects.Remove(food.gameObject);
        food.FoodRenderer = food.gameObject.AddComponent<SpriteRenderer>();
        food.gameObject.AddComponent<Collider2D>();
        Blanks(food, "Variant");
        game.PF_Food = food.gameObject;
    }

    static GameObject Make(string name, float x, float y)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        return o;
    }

    static GameObject Label(string name, float x, float y, string text)
    {
        GameObject o = Make(name, x, y);
        o.AddComponent<Text>().text = text;
        return o;
    }

    // Fills each sprite field of the script whose name starts so with a blank placeholder named after it.
    static void Blanks(MonoBehaviour script, string prefix)
    {
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Sprite) && f.Name.StartsWith(prefix)))
        {
            field.SetValue(script, new Sprite { name = field.Name });
        }
    }
}

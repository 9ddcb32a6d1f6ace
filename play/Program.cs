// The start: the engine's host part for the game's scripts. It registers the scenes, loads the first,
// steps frames of Engine.step seconds and reads typed commands from standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    const string Help = "commands: press, release, click NAME, back, wait SECONDS, look";

    static void Main()
    {
        Application.quitting += () => { Console.WriteLine("[app] quit"); Environment.Exit(0); };
        Console.WriteLine(Help);
        Start(Path.Combine(AppContext.BaseDirectory, "prefs.txt"));
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>A fresh world at the start screen; saved progress comes from prefsFile (none: memory).</summary>
    public static void Start(string prefsFile)
    {
        Engine.Reset(prefsFile);
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Step();
        Engine.Step();
    }

    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', 2);
        Action ui = null;
        switch (words[0])
        {
            case "press": Engine.Press(true); break;
            case "release": Engine.Press(false); break;
            case "back": Engine.Back(); break;
            case "click": ui = () => Click(words.Length > 1 ? words[1] : ""); break;
            case "wait":
                float.TryParse(words.Length > 1 ? words[1] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds);
                for (int i = (int)Math.Round(seconds / Engine.step); i > 1; i--) Engine.Step();
                break;
            case "look": Look(); return;
            case "": return;
            default: Console.WriteLine(Help); return;
        }
        // A scene that has just loaded shows after its first frame, once its scripts have started.
        if (Engine.Step(ui)) Engine.Step();
    }

    static string Label(Button b) => b.transform.Find("Text")?.GetComponent<Text>().text ?? b.gameObject.name;

    /// <summary>As a tap on the screen: an active button runs its listeners while interactable.</summary>
    static void Click(string name)
    {
        var button = Engine.Live().Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && Label(b) == name);
        if (button == null) Console.WriteLine("no button " + name);
        else if (button.interactable && button.enabled) button.onClick.Invoke();
    }

    static void Look()
    {
        var live = Engine.Live().ToList();
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        Console.WriteLine("panels: " + string.Join(" ", live.Where(g => g.transform.parent?.gameObject.name == "Canvas"
            && g.GetComponent<Text>() == null && g.GetComponent<Button>() == null).Select(g => g.name)));
        Console.WriteLine("texts: " + string.Join(" ", live.Select(g => g.GetComponent<Text>())
            .Where(t => t != null && t.enabled && t.transform.parent?.GetComponent<Button>() == null).Select(t => "\"" + t.text + "\"")));
        Console.WriteLine("buttons: " + string.Join(" ", live.Select(g => g.GetComponent<Button>()).Where(b => b != null)
            .Select(b => "[" + Label(b) + (b.interactable ? "" : " locked") + "]")));
        var crown = GameObject.FindWithTag("CROWN");
        foreach (var r in live.Where(g => g.tag == "Player" || g.tag == "AI"))
        {
            var a = r.GetComponent<Animator>();
            Console.WriteLine(r.name + " at " + r.transform.position + string.Concat(a.bools.Select(p => " " + p.Key + "=" + p.Value))
                + " trigger=" + (a.trigger ?? "none") + (crown != null && Math.Abs(crown.transform.position.x - r.transform.position.x) < 0.5f ? " CROWN" : ""));
        }
    }
}

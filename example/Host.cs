// The host: it stands where the engine's player would. It loads the game's scenes, built in Scenes,
// and plays them from commands typed on standard input, one a line, until the input ends or the
// game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    private static readonly Dictionary<string, int> _words = new Dictionary<string, int>
    {
        ["click"] = 2, ["slide"] = 3, ["touch"] = 3, ["send"] = 3, ["wait"] = 2, ["show"] = 1,
    };

    public static void Main()
    {
        Scenes.Register();
        Engine.Load("MainMenu");
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    /// <summary>
    /// Runs one command. A click, slide, touch or send is followed by one frame, as input is taken
    /// within a frame, and by one more where that frame loaded a scene, so that its Start has run.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (!_words.TryGetValue(words[0], out int count) || words.Length < count)
        {
            Console.WriteLine("commands: click NAME, slide NAME VALUE, touch NAME OTHER, send NAME METHOD, wait SECONDS, show");
            return;
        }
        switch (words[0])
        {
            case "click":
                Button button = Find<Button>(words[1]);
                if (button == null)
                {
                    return;
                }
                if (!button.interactable)
                {
                    Console.WriteLine(words[1] + " is not interactable");
                    return;
                }
                button.onClick.Invoke();
                break;
            case "slide":
                Slider slider = Find<Slider>(words[1]);
                if (slider == null)
                {
                    return;
                }
                slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "touch":
                Transform trigger = Find<Transform>(words[1]);
                Collider other = Find<Collider>(words[2]);
                if (trigger == null || other == null)
                {
                    return;
                }
                if (trigger.GetComponent<Collider>()?.enabled ?? true)
                {
                    trigger.gameObject.SendMessage("OnTriggerEnter", other);
                }
                break;
            case "send":
                Transform receiver = Find<Transform>(words[1]);
                if (receiver == null)
                {
                    return;
                }
                receiver.gameObject.SendMessage(words[2]);
                break;
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            default:
                Show();
                return;
        }
        string scene = Engine.SceneName;
        Engine.Frame();
        if (Engine.SceneName != scene)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The component of the first active object with that name; says so when there is none.
    /// </summary>
    public static T Find<T>(string name) where T : Component
    {
        T found = Engine.ActiveObjects().Where(g => g.name == name).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        if (found == null)
        {
            Console.WriteLine("no active " + (typeof(T) == typeof(Transform) ? "object" : typeof(T).Name) + " named " + name);
        }
        return found;
    }

    private static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        foreach (GameObject shown in Engine.ActiveObjects())
        {
            List<string> parts = new List<string>();
            if (shown.GetComponent<Text>() is Text text)
            {
                parts.Add("\"" + text.text + "\"");
            }
            if (shown.GetComponent<Button>() is Button button)
            {
                parts.Add(button.interactable ? "button" : "button, not interactable");
            }
            else if (shown.GetComponent<Image>() is Image image)
            {
                parts.Add(FormattableString.Invariant($"image, fill {image.fillAmount:0.##}"));
            }
            if (shown.GetComponent<Slider>() is Slider slider)
            {
                parts.Add(FormattableString.Invariant($"slider {slider.value:0.##}"));
            }
            if (shown.GetComponent<Animator>() is Animator animator)
            {
                parts.AddRange(animator.Flags.Select(f => f.Key + " " + f.Value));
            }
            if (parts.Count > 0)
            {
                Console.WriteLine("  " + shown.name + ": " + string.Join(", ", parts));
            }
        }
    }
}

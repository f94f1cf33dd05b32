// The start: does the engine's part for the game's scripts, from one command a line on standard
// input (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Invariant culture makes float.TryParse take a dot as the decimal point, and makes show print
// Time.time with one, whatever the machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Building the scene sends Awake to each script as it is added. Start and Update wait for the
// first frame that a command runs.
Scene scene = new Scene();
string line;
// Engine.QuitRequested, set by Application.Quit, is checked before each read, so no line after a
// quitting one is read.
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length > 0 && !Run(words))
    {
        Console.WriteLine("can't read: " + line);
    }
}

bool Run(string[] words)
{
    // Null when there is no second word or no object of that name. The guards below then fail, and
    // Run returns false.
    GameObject target = words.Length > 1 ? scene[words[1]] : null;
    switch (words[0])
    {
        // key, button and wait run frames. axis and pad only set input that later frames read.
        case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
            Engine.Key(key);
            return true;
        case "button" when words.Length == 2:
            Engine.Button(words[1]);
            return true;
        case "axis" when words.Length == 3 && float.TryParse(words[2], out float value):
            Engine.Axis(words[1], value);
            return true;
        case "pad" when words.Length > 1:
            // Rejoining keeps a controller name that has spaces, though runs of spaces collapse to
            // one.
            Engine.Pad(string.Join(" ", words.Skip(1)));
            return true;
        case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
            // Rounded to whole 0.02 s frames, so wait 1 runs 50 frames.
            Engine.Run(seconds);
            return true;
        case "enter" when words.Length == 2 && target != null:
            Engine.Enter(target, scene.playerCollider);
            return true;
        case "exit" when words.Length == 2 && target != null:
            Engine.Exit(target, scene.playerCollider);
            return true;
        case "move" when words.Length == 5 && target != null && float.TryParse(words[2], out float x)
            && float.TryParse(words[3], out float y) && float.TryParse(words[4], out float z):
            target.transform.position = new Vector3(x, y, z);
            return true;
        case "show" when words.Length == 1:
            Console.WriteLine($"time {Time.time:F2} s, ambient light {RenderSettings.ambientLight}");
            Console.WriteLine("PlayerPrefs: " + (File.Exists(Engine.PrefsFile) ? string.Join(", ", File.ReadAllLines(Engine.PrefsFile)) : "none"));
            return true;
        case "show" when words.Length == 2 && target != null:
            Show(target, "");
            return true;
    }
    return false;
}

void Show(GameObject shown, string indent)
{
    Console.WriteLine($"{indent}{shown.name}: {(shown.activeSelf ? "active" : "inactive")}, at {shown.transform.position}, facing {shown.transform.forward}");
    // Skip(1) leaves out the Transform, which is always first among the components; the line above
    // already prints its data.
    foreach (Component part in shown.GetComponents<Component>().Skip(1))
    {
        Console.WriteLine($"{indent}  {Describe(part)}");
    }
    for (int i = 0; i < shown.transform.childCount; i++)
    {
        Show(shown.transform.GetChild(i).gameObject, indent + "  ");
    }
}

string Describe(Component part) => part switch
{
    Text text => $"Text \"{text.text}\"",
    Image image => $"Image colour {image.color}, fill {image.fillAmount}, enabled {image.enabled}",
    Slider slider => $"Slider value {slider.value}",
    Animator animator => $"Animator speed {animator.speed}, enabled {animator.enabled}" + string.Concat(animator.parameters.Select(p => $", {p.Key} {p.Value}")),
    _ => (part.GetType().Name + " " + string.Join(", ", part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(field => $"{field.Name} {Format(field.GetValue(part))}"))).TrimEnd()
};

// References print as their object's name, which keeps wiring short and stops cycles. string comes
// before IEnumerable because a string is itself enumerable.
string Format(object value) => value switch
{
    null => "none",
    GameObject shown => shown.name,
    Component part => part.gameObject.name,
    string text => $"\"{text}\"",
    IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]",
    _ => value.ToString()
};

// The Unity player's part: opens the menu scene, runs the frames, and turns typed lines into button
// presses (Type.Method [arg]), what the game world does (set Type.field value) and time passing
// (wait seconds), printing the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    /// <summary>Starts the game at scene 0 with the saved game in that file (null keeps it in memory).</summary>
    public Host(string saveFile)
    {
        Engine.Reset();
        PlayerPrefs.Open(saveFile);
        Engine.buildScene = Scenes.Build;
        Engine.Open(0);
    }

    /// <summary>Handles one line, then runs a frame (and the frames of a scene load) and returns the screen.</summary>
    public string Line(string line)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
            for (int frames = (int)Math.Ceiling(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameSeconds); frames > 0; frames--)
                Engine.Frame();
        else if (words.Length == 2 && words[0] == "set")
            Set(words[1].Split(' ', 2));
        else if (words.Length > 0)
            Press(words[0], words.Length > 1 ? words[1] : null);
        return Frames();
    }

    public string Frames()
    {
        string screen;
        do
        {
            Engine.Frame();
            screen = Screen();
            Console.Write(screen);
        } while (Engine.loading != null && !Application.quitRequested);
        return screen;
    }

    void Press(string name, string arg)
    {
        var type = Type(name);
        var method = type?.GetMethod(name.Split('.')[1], BindingFlags.Public | BindingFlags.Instance);
        var target = method == null ? null : Component(type);
        if (target == null)
        {
            Console.WriteLine("No button for " + name);
            return;
        }
        var parameters = method.GetParameters();
        var args = parameters.Length == 0 ? null
            : new[] { arg == null ? parameters[0].DefaultValue : int.TryParse(arg, out var number) ? number : (object)arg };
        method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    void Set(string[] words)
    {
        var type = Type(words[0]);
        var field = type?.GetField(words[0].Split('.')[1], BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
        var target = field == null || field.IsStatic ? null : Component(type);
        if (field == null || words.Length < 2 || !field.IsStatic && target == null)
        {
            Console.WriteLine("No field " + words[0]);
            return;
        }
        field.SetValue(target, Convert.ChangeType(words[1], field.FieldType, CultureInfo.InvariantCulture));
    }

    static Type Type(string name) =>
        name.Split('.').Length == 2 ? typeof(GameManager).Assembly.GetType(name.Split('.')[0]) : null;

    static Component Component(Type type) =>
        Engine.objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);

    /// <summary>The open scene's number, then each active object with the text, value or fill that it shows.</summary>
    static string Screen()
    {
        var screen = new StringBuilder("--- scene " + Application.loadedLevel + " ---\n");
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
            screen.Append("  ").Append(o.name).Append(Shows(o)).Append('\n');
        return screen.ToString();
    }

    static string Shows(GameObject o) =>
        o.GetComponent<Text>() is Text text ? ": " + text.text
        : o.GetComponent<Slider>() is Slider slider ? ": " + slider.value.ToString(CultureInfo.InvariantCulture)
        : o.GetComponent<Image>() is Image image ? ": " + image.fillAmount.ToString(CultureInfo.InvariantCulture)
        : o.GetComponent<FPSPlayer>() ? " at " + o.transform.position
        : "";
}

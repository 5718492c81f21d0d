// The start: plays the engine's part. It loads a scene, runs frames, reads the player's commands
// from standard input and prints the texts on the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.register();
        SceneManager.load(args.Length > 0 ? args[0] : "Splash");
        string line;
        while ((line = Console.ReadLine()) != null) run(line);
        show();
    }

    // wait S | key K | click NAME | type NAME TEXT | show
    internal static void run(string line)
    {
        string[] w = line.Trim().Split(' ', 3);
        if (w[0] == "wait")
            for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Time.fixedDeltaTime); i > 0; i--) Engine.frame();
        else if (w[0] == "key") Input.press(Enum.Parse<KeyCode>(w[1], true));
        else if (w[0] == "click") click(w[1]);
        else if (w[0] == "type" && GameObject.Find(w[1])?.GetComponent<InputField>() is InputField field) field.text = w.Length > 2 ? w[2] : "";
        else if (w[0] == "type") Console.Error.WriteLine("no field to type in: " + w[1]);
        else if (w[0] == "show") show();
        else if (w[0] != "") Console.Error.WriteLine("unknown command: " + line);
    }

    // As a finger would: pointer down, the click, pointer up.
    internal static void click(string name)
    {
        if (!Scenes.buttons.TryGetValue(name, out var b) || !b || !b.activeInHierarchy)
        {
            Console.Error.WriteLine("no button to click: " + name);
            return;
        }
        b.GetComponent<ButtonUI>()?.uiDown();
        b.GetComponent<Button>().onClick.Invoke();
        b.GetComponent<ButtonUI>()?.uiUp();
    }

    static void show()
    {
        foreach (var t in Engine.live().SelectMany(o => o.components.OfType<Text>()).ToList())
            Console.WriteLine(t.gameObject.name + ": " + t.text);
    }
}

using System;
using UnityEngine;

/// <summary>
/// Script Name: Program.cs
/// Script Function:
///     The host's part, in Unity's place: starts in a scene, then reads lines
///     ("OBJECT METHOD [x y z]" or "key Escape"), runs a frame after each and prints the scene.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Application.sceneBuilder = Scenes.Build;
        // The first argument names the starting scene. LoadLevel only queues it, so the scene is
        // built by the Frame that follows.
        Application.LoadLevel(args.Length > 0 ? args[0] : Scenes.MENU_SCENE);
        Application.Frame();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            Print();
        }
    }

    /// <summary>
    /// Sends the line's method to the named object, as a button or a click would, or presses its key; then runs a frame.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 1 && words[0] == "key")
        {
            if (!Enum.TryParse(words[1], out KeyCode key))
            {
                Console.WriteLine("No key: " + words[1] + " (type key Escape)");
                return;
            }
            // Frame clears Input.key when its Updates have run, so a typed key counts for that one
            // frame only.
            Input.key = key;
        }
        else
        {
            // A line of one word names no method and is rejected.
            GameObject target = words.Length > 1 ? GameObject.Find(words[0]) : null;
            if (target == null)
            {
                Console.WriteLine("No active object for: " + line + " (type OBJECT METHOD [x y z], or key Escape)");
                return;
            }
            // Only exactly three numbers after the method become a Vector3; any other count sends
            // null. float.Parse throws on a word that is not a number.
            target.SendMessage(words[1], words.Length == 5 ? new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4])) : null);
        }
        Application.Frame();
    }

    private static void Print()
    {
        Console.WriteLine("== " + Application.loadedLevelName + " ==");
        foreach (GameObject root in Application.Roots())
        {
            Print(root.transform, "");
        }
    }

    private static void Print(Transform item, string indent)
    {
        // An inactive object hides its whole subtree, children included.
        if (!item.gameObject.activeSelf)
        {
            return;
        }
        UILabel label = item.GetComponent<UILabel>();
        UISprite sprite = item.GetComponent<UISprite>();
        Console.WriteLine(indent + item.gameObject.name + (label != null ? " \"" + label.text + "\"" : "")
            + (sprite != null ? " [" + sprite.spriteName + "]" : "") + " " + item.localPosition);
        for (int i = 0; i < item.childCount; i++)
        {
            Print(item.GetChild(i), indent + "  ");
        }
    }
}

// The host: loads the components named on the command line into a scene, as a scene holding them
// would, runs frames and delivers the steps given after them, then saves the player data and
// prints the scene and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TouchScript.Gestures;
using UnityEngine;

static class Program
{
    const float Frame = 1f / 30f;

    static int Main(string[] args)
    {
        int i = 0;
        PlayerPrefs.path = "player.prefs";
        if (args.Length > 1 && args[0] == "--prefs") {
            PlayerPrefs.path = args[1];
            i = 2;
        }
        for (; i < args.Length && !IsStep(args[i]); i++) {
            Type type = typeof(Dialog).Assembly.GetType(args[i]);
            if (type == null || !typeof(Component).IsAssignableFrom(type)) {
                Console.Error.WriteLine("No component named " + args[i]);
                return 2;
            }
            Engine.Load(type);
        }
        Run(1f);
        try {
            RunSteps(args, i);
        } catch (ArgumentException e) {
            Console.Error.WriteLine(e.Message);
            return 2;
        }
        PlayerPrefs.Save();
        Console.WriteLine("Scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + " (time scale " + Time.timeScale + "):");
        foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects()) {
            Print(root, 1);
        }
        Console.WriteLine("Log:");
        foreach (string line in Engine.log) {
            Console.WriteLine("  " + line);
        }
        return 0;
    }

    /// <summary>
    /// Delivers each step, then runs half a second of frames.
    /// </summary>
    static void RunSteps(string[] args, int i)
    {
        while (i < args.Length) {
            string step = args[i++];
            string target = step == "back" ? null : args[i++];
            Debug.Log("> " + step + " " + target + (step == "swipe" ? " " + args[i] : string.Empty));
            switch (step) {
                case "tap": Find(target).GetComponent<TapGesture>().Tap(); break;
                case "hold": Find(target).GetComponent<PressGesture>().Press(); break;
                case "swipe":
                    float dx = float.Parse(args[i++], CultureInfo.InvariantCulture);
                    Find(target).GetComponent<TransformGesture>().Swipe(new Vector3(dx, 0f, 0f));
                    break;
                case "back": Input.PressKey(KeyCode.Escape); break;
                case "wait": Run(float.Parse(target, CultureInfo.InvariantCulture)); break;
            }
            Run(0.5f);
        }
    }

    static bool IsStep(string arg)
    {
        return arg == "tap" || arg == "hold" || arg == "swipe" || arg == "back" || arg == "wait";
    }

    /// <summary>
    /// Frames for the time given; the native answers waiting are delivered before each.
    /// </summary>
    static void Run(float seconds)
    {
        for (float t = 0f; t < seconds; t += Frame) {
            IosDevice.DeliverAnswers();
            Engine.RunFrame(Frame);
        }
    }

    /// <summary>
    /// The active object at a path of names ("a/b" is a b under an a), "(Clone)" left off; "#n"
    /// takes the nth of them.
    /// </summary>
    static GameObject Find(string spec)
    {
        string[] parts = spec.Split('#');
        int nth = parts.Length > 1 ? int.Parse(parts[1]) : 1;
        string[] path = parts[0].Split('/');
        foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects()) {
            foreach (GameObject go in Active(root)) {
                if (Matches(go.transform, path, path.Length - 1) && --nth == 0) {
                    return go;
                }
            }
        }
        throw new ArgumentException("No active object " + spec);
    }

    static bool Matches(Transform t, string[] path, int last)
    {
        if (last < 0) {
            return true;
        }
        for (; t != null; t = t.parent) {
            if (t.gameObject.name == path[last] || t.gameObject.name == path[last] + "(Clone)") {
                return Matches(t.parent, path, last - 1);
            }
            if (last == path.Length - 1) {
                return false;
            }
        }
        return false;
    }

    static IEnumerable<GameObject> Active(GameObject go)
    {
        if (!go.activeSelf) {
            yield break;
        }
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++) {
            foreach (GameObject child in Active(go.transform.GetChild(i).gameObject)) {
                yield return child;
            }
        }
    }

    /// <summary>
    /// Each active object with its sprite and its label's text.
    /// </summary>
    static void Print(GameObject go, int depth)
    {
        if (!go.activeSelf) {
            return;
        }
        var line = new StringBuilder(new string(' ', depth * 2) + go.name);
        foreach (tk2dSprite sprite in go.GetComponents<tk2dSprite>()) {
            // A colour is shown where it is set and not white.
            string color = sprite.color.ToString();
            bool plain = color == Color.white.ToString() || color == new Color().ToString();
            if (sprite.spriteName != null || !plain) {
                line.Append(" [" + sprite.spriteName + (plain ? string.Empty : " " + color) + "]");
            }
        }
        foreach (TextLabel label in go.GetComponents<TextLabel>()) {
            if (!string.IsNullOrEmpty(label.Text)) {
                line.Append(" \"" + label.Text + "\"");
            }
        }
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++) {
            Print(go.transform.GetChild(i).gameObject, depth + 1);
        }
    }
}

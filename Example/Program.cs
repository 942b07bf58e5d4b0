/*
 * Runs the game from the console. It registers the scene builders, loads the Loader scene, lets
 * the clock run a tenth of a second and prints the screen. Each typed line is then run as a
 * command, followed by another tick and a fresh screen. A failed command prints its message and
 * the loop goes on. Input ends at "quit" or at the end of the stream.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine player's part: loads the first scene, runs the clock, and hands the typed
/// commands to the scripts in place of the buttons whose listeners the scenes hold.
/// </summary>
public static class Program
{
    const double Pause = 0.1;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Loader");
        // The clock runs once after the load so the new scene's scripts get a turn before anything
        // is printed; Play.Load in the tests does the same.
        Engine.Advance(Pause);
        PrintScreen();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length == 0) continue;
            try
            {
                Run(line.Trim());
            }
            catch (Exception e)
            {
                // Call runs scripts through MethodInfo.Invoke, which wraps a script's exception in
                // TargetInvocationException, so the inner message is the one shown.
                Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
            Engine.Advance(Pause);
            PrintScreen();
        }
    }

    static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                GameObject.Find(rest).GetComponent<Button>().onClick.Invoke();
                return;
            case "type":
                int space = rest.IndexOf(' ');
                // The first word of rest names the object and the remainder is the text; "type
                // Name" with nothing after it clears the field.
                GameObject.Find(space < 0 ? rest : rest.Substring(0, space)).GetComponent<InputField>().text = space < 0 ? string.Empty : rest.Substring(space + 1);
                return;
            case "wait":
                Engine.Advance(double.Parse(rest, CultureInfo.InvariantCulture));
                return;
        }
        // A first word naming a Component type, such as "TapGame.TapScreen", calls that type's
        // method on the first active instance. Otherwise the first word is an object name and the
        // second is Type.Method, so "TapGame TapGame.TapScreen" targets that object's script.
        if (ScriptType(words[0]) != null)
        {
            Call(null, words[0], words.Skip(1).ToArray());
        }
        else if (words.Length > 1)
        {
            Call(GameObject.Find(words[0]), words[1], words.Skip(2).ToArray());
        }
        else
        {
            throw new ArgumentException("Unknown command: " + line);
        }
    }

    /// <summary>Calls Type.Method on the script of that type on the object, or on the first active one.</summary>
    static void Call(GameObject target, string typeAndMethod, string[] args)
    {
        Type type = ScriptType(typeAndMethod);
        if (type == null) throw new ArgumentException("Unknown script: " + typeAndMethod);
        string name = typeAndMethod.Substring(typeAndMethod.IndexOf('.') + 1);
        // Overloads are told apart only by argument count, and the first match from GetMethods
        // (public methods only) wins.
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
        if (method == null) throw new ArgumentException("No public method " + typeAndMethod + " with " + args.Length + " arguments");
        object script = null;
        if (!method.IsStatic)
        {
            script = target != null ? target.GetComponent(type) : UnityEngine.Object.FindObjectOfType(type);
            if (script == null) throw new InvalidOperationException("No active " + type.Name);
        }
        ParameterInfo[] parameters = method.GetParameters();
        object[] values = new object[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            Type p = parameters[i].ParameterType;
            // Component parameters are looked up by object name; the others are converted from
            // text in the invariant culture, e.g. "3" to an int.
            values[i] = typeof(Component).IsAssignableFrom(p) ? GameObject.Find(args[i]).GetComponent(p)
                : Convert.ChangeType(args[i], p, CultureInfo.InvariantCulture);
        }
        method.Invoke(script, values);
    }

    static Type ScriptType(string typeAndMethod)
    {
        int dot = typeAndMethod.IndexOf('.');
        if (dot <= 0) return null;
        string name = typeAndMethod.Substring(0, dot);
        // The type comes from the assembly holding TapGame and matches on simple name alone, so
        // the first Component with that name is used.
        return typeof(TapGame).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
    }

    /// <summary>The loaded scenes, then each active object with a non-empty Text, as path: text.</summary>
    static void PrintScreen()
    {
        Console.WriteLine("== " + string.Join(", ", Engine.LoadedScenes));
        foreach (GameObject go in Engine.Objects().Where(o => o.activeInHierarchy))
        {
            // Only a Text on this object itself counts; a child's Text is printed under the
            // child's own path.
            Text text = go.GetComponentsInChildren<Text>().FirstOrDefault(t => t.gameObject == go);
            if (text != null && text.text.Length > 0)
            {
                Console.WriteLine(PathOf(go) + ": " + text.text);
            }
        }
        Console.WriteLine();
    }

    static string PathOf(GameObject go)
    {
        string path = go.name;
        // Builds paths such as "welcomePanel/Interface_Welcome_Welcome_01", the form
        // GameObject.Find and Play.Text use.
        for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }
}

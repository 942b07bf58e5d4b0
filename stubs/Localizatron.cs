// A small replacement for the Localizatron package of the engine's asset store, which no registry
// serves. Each language is a TextAsset at Resources/Localization/<code>, one key=value a line.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Localizatron : Singleton<Localizatron>
{
    Dictionary<string, string> texts = new Dictionary<string, string>();

    /// <summary>Loads a language; throws where it has no file, and the language stays as it was.</summary>
    public void SetLanguage(string code)
    {
        TextAsset file = Resources.Load<TextAsset>("Localization/" + code);
        if (file == null)
        {
            throw new ArgumentException("No language file for " + code);
        }
        Dictionary<string, string> loaded = new Dictionary<string, string>();
        foreach (string line in file.text.Split('\n'))
        {
            int equals = line.IndexOf('=');
            if (equals > 0)
            {
                loaded[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).TrimEnd('\r');
            }
        }
        texts = loaded;
    }

    /// <summary>The loaded language's text for the key, or the key itself where it has none.</summary>
    public string Translate(string key)
    {
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}

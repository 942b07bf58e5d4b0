/*
 * Serializable holder for music, sound-effect and language settings.
 */
using System;

[Serializable]
public class GameSettings
{
    public bool music { get; set; }
    public bool sfx { get; set; }
    public string language { get; set; }
}

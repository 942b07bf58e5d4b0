/*
 * Serializable record of an intro message, its version and viewed state.
 */
using System;

[Serializable]
public class IntroMessage
{
    public int CurrentMessageVersion { get; set; }
    public string MessageText { get; set; }
    public bool hasViewed { get; set; }
}

/*
 * A cup level: the score that reaches it and its icon.
 */
using System;

[Serializable]
public class LevelCupConfig
{
    public int score;
    public string icon;
}

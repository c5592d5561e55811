using System;

[Serializable]
public class ConfigLevelCup
{
    public LevelCupConfig[] levels;

    /// <summary>The icon of the highest cup level whose score the given score reaches; the levels
    /// are listed in ascending order of score.</summary>
    public string GetIconCup(int score)
    {
        string icon = string.Empty;
        foreach (LevelCupConfig item in levels)
        {
            if (score >= item.score)
            {
                icon = item.icon;
            }
        }
        return icon;
    }
}

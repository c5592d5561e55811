using System;

[Serializable]
public class ConfigLevelCup
{
    public LevelCupConfig[] levels;

    /// <summary>The icon of the highest cup level whose score the given score reaches.</summary>
    public string GetIconCup(int score)
    {
        LevelCupConfig best = null;
        foreach (LevelCupConfig item in levels)
        {
            if (score >= item.score && (best == null || item.score > best.score))
            {
                best = item;
            }
        }
        return best == null ? string.Empty : best.icon;
    }
}

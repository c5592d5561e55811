using System;

[Serializable]
public class ConfigBoost
{
    public BoostConfig[] boosts;

    /// <summary>The boost whose id is the number of its ItemType, or null.</summary>
    public BoostConfig GetConfigById(int id)
    {
        return Array.Find(boosts, item => item.id == id);
    }
}

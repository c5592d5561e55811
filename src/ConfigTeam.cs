/*
 * Teams read from JSON; GetConfigById returns the first match, or null.
 */
using System;

[Serializable]
public class ConfigTeam
{
    public TeamConfig[] teams;

    public TeamConfig GetConfigById(int id)
    {
        return Array.Find(teams, item => item.id == id);
    }
}

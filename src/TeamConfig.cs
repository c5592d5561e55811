/*
 * One team's id, names and flag name, read from JSON.
 */
using System;

[Serializable]
public class TeamConfig
{
    public int id;
    public string name;
    public string shortname;
    public string flagName;
}

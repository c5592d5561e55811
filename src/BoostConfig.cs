/*
 * One boost's texts and icon name, filled from JSON config.
 */
using System;

[Serializable]
public class BoostConfig
{
    public int id;
    public string name;
    public string des;
    public string icon;
    public string strused;
    public string struse;
    public string strbuy;
}

/*
 * Player data kept by GameManager; bestScore starts at zero.
 */
using System;

[Serializable]
public class UserData
{
    public int bestScore = 0;
}

using UnityEngine;

/// <summary>
/// Score table; its FlagViewControllers show the two teams.
/// </summary>
public class ScoreTableController : MonoBehaviour
{
    public void ShowMe(RProject.GameStatus parentStt)
    {

    }
}

using UnityEngine;

/// <summary>
/// Result screen; its Revive, ResetScore and Exit buttons are handled by MainUIController.OnClick.
/// </summary>
public class ResultViewController : MonoBehaviour
{
    public void ShowMe(RProject.GameStatus parentStt)
    {

    }
}

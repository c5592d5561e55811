using UnityEngine;

/// <summary>
/// Setting screen; it lives only while the status is Setting, and Back returns to the status it
/// was opened from.
/// </summary>
public class SettingController : MonoBehaviour
{
    private RProject.GameStatus parentStt = RProject.GameStatus.Menu;

    void Start()
    {
        GameManager.instance.StatusChange += OnSttGameChange;
    }

    private void OnSttGameChange()
    {
        if (GameManager.instance.currentStatus != RProject.GameStatus.Setting)
        {
            GameManager.instance.StatusChange -= OnSttGameChange;
            if (gameObject != null)
            {
                DestroyImmediate(gameObject);
            }
        }
    }

    private void BackClick()
    {
        GameManager.instance.SetStatus(parentStt);
    }

    public void ShowMe(RProject.GameStatus parentStt)
    {
        this.parentStt = parentStt;
    }
}

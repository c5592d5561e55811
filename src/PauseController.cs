/*
 * Pause screen: it listens for status changes and destroys itself once the status is anything but
 * Pause, so GuiManager builds a fresh one on the next ShowPause. Each button sets a new game
 * status and then a matching button status on GameManager. Exit also clears the boosts used in the
 * round before going to the menu.
 */
using UnityEngine;

public class PauseController : MonoBehaviour
{

    void Start()
    {
        GameManager.instance.StatusChange += OnSttGameChange;
    }

    private void OnSttGameChange()
    {
        if (GameManager.instance.currentStatus != RProject.GameStatus.Pause)
        {
            GameManager.instance.StatusChange -= OnSttGameChange;
            if (gameObject != null)
            {
                DestroyImmediate(gameObject);
            }
        }
    }

    private void SettingClick()
    {
        GameManager.instance.SetStatus(RProject.GameStatus.Setting);
        GameManager.instance.SetAllStatus(RProject.AllStatus.ButtonPauseSetting);

    }
    
    private void ResumeClick()
    {
        GameManager.instance.SetStatus(RProject.GameStatus.Resume);
        GameManager.instance.SetAllStatus(RProject.AllStatus.ButtonResume);
    }
    private void ExitClick()
    {
        Debug.Log("Exit game here");
        GameManager.instance.mainCharacterController.ClearUsedBoots();
        GameManager.instance.SetStatus(RProject.GameStatus.Menu);
        GameManager.instance.SetAllStatus(RProject.AllStatus.ButtonExitRound);
    }

	public void ShowMe (RProject.GameStatus parentStt)
    {
        
    }
}

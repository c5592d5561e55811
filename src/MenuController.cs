/*
 * Main menu screen: Start loads the configs if the cup table is missing, shows the best score with
 * its cup icon, and subscribes to status changes. When the status leaves Menu, the handler is
 * removed and the menu destroys itself, so GuiManager builds a new one on the next ShowMainMenu.
 * The buttons set a new status or call GameManager's achievement and leaderboard methods. Play
 * goes to the boost shop, not straight into a round.
 */
using UnityEngine;
using RProject;

public class MenuController : MonoBehaviour
{
    public UILabel lbBest;
    public UISprite spIconCup;

	// Use this for initialization
	void Start ()
    {
        if (ConfigManager.instance.configLevelCup == null)
        {
            ConfigManager.instance.Init();
        }
        lbBest.text = GameManager.instance.userData.bestScore.ToString();
        spIconCup.spriteName = ConfigManager.instance.configLevelCup.GetIconCup(GameManager.instance.userData.bestScore);
        spIconCup.MakePixelPerfect();

        GameManager.instance.StatusChange += OnSttGameChange;
	}

    private void OnSttGameChange()
    {
        if (GameManager.instance.currentStatus != GameStatus.Menu)
        {
            GameManager.instance.StatusChange -= OnSttGameChange;
            if (gameObject != null)
            {
                DestroyImmediate(gameObject);
            }
        }
    }

    private void AchiClick()
    {
        Debug.Log("AchiClick");
        GameManager.instance.ShowAchievements();
    }

    private void SettingClick()
    {
        Debug.Log("SettingClick");
        GameManager.instance.SetStatus(RProject.GameStatus.Setting);
        GameManager.instance.SetAllStatus(RProject.AllStatus.ButtonSetting);
    }

    private void ScoreClick()
    {
        Debug.Log("ScoreClick");
        GameManager.instance.ShowLeaderBoard();
    }

    private void PlayClick()
    {
        GameManager.instance.SetStatus(RProject.GameStatus.BoostShop);
    }

    //--------------
    public void ShowMe (RProject.GameStatus parentStt)
	{

	}
}

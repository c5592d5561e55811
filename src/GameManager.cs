/*
 * Keeps the game status and drives the screens. SetStatus records the previous status, raises
 * StatusChange so that listeners such as SettingController can react, and then asks GuiManager to
 * show the screen for Menu, BoostShop, Setting or Pause, passing the previous status so the screen
 * can return to it. Start loads the configs before the first SetStatus(Menu). The boost and team
 * calls pass straight through to MainCharacterController and ConfigManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RProject;

/// <summary>
/// Holds the game status; every status change is raised through StatusChange and then shows the
/// screen of the new status.
/// </summary>
public class GameManager : SingletonMono<GameManager>
{
    [HideInInspector]
    public event Action StatusChange;

    public GameStatus currentStatus = GameStatus.Menu;
    /// <summary>
    /// The status before the last SetStatus: after SetStatus(Setting) from Pause it holds Pause,
    /// and ShowSetting receives that value so Back can return there.
    /// </summary>
    private GameStatus parentStt = GameStatus.Menu;
    public AllStatus allStatus;

    public MainCharacterController mainCharacterController;
    public UserData userData = new UserData();
    public int homeTeamId = 0;
    public int guestTeamId = 1;
    /// <summary>
    /// Points per detection result; None and Done have no entry, so reading them with the indexer
    /// throws KeyNotFoundException.
    /// </summary>
    public Dictionary<EnemyDetectScore, int> dicScoreDefine = new Dictionary<EnemyDetectScore, int>()
    {
        { EnemyDetectScore.Good, 1 },
        { EnemyDetectScore.Perfect, 2 },
        { EnemyDetectScore.GoalGood, 3 },
        { EnemyDetectScore.GoalPerfect, 5 },
    };

    void Start()
    {
        // The configs are read before the first SetStatus, which shows the menu.
        ConfigManager.instance.Init();
        SetStatus(GameStatus.Menu);
    }

    public GameStatus GetCurrentStatus()
    {
        return currentStatus;
    }

    public void SetStatus(GameStatus status)
    {
        // Both fields are updated before the event, so a listener already sees the new
        // currentStatus.
        parentStt = currentStatus;
        currentStatus = status;
        if (StatusChange != null)
        {
            StatusChange();
        }
        // Resume and Play have no case, so no screen is shown for them here.
        switch (status)
        {
            case GameStatus.Menu:
                // The best score is kept only when the round's score beats it.
                int score = GuiManager.instance.mainUIController.GetPlayerScore();
                if (score > userData.bestScore)
                {
                    userData.bestScore = score;
                }
                GuiManager.instance.ShowMainMenu(parentStt);
                break;
            case GameStatus.BoostShop:
                GuiManager.instance.ShowBoost(parentStt);
                break;
            case GameStatus.Setting:
                GuiManager.instance.ShowSetting(parentStt);
                break;
            case GameStatus.Pause:
                GuiManager.instance.ShowPause(parentStt);
                break;
        }
    }

    public void SetAllStatus(AllStatus value)
    {
        allStatus = value;
    }

    public void PlayerReplay()
    {
        // The round's score is reset before the status moves to Play.
        GuiManager.instance.mainUIController.DefaultScore();
        SetStatus(GameStatus.Play);
    }

    public void Resume()
    {
        SetStatus(GameStatus.Resume);
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public int GetAmountInvenBoot(ItemType type)
    {
        return mainCharacterController.GetAmountInvenBoot(type);
    }

    public int GetAmountActiveBoot(ItemType type)
    {
        return mainCharacterController.GetAmountActiveBoot(type);
    }

    public void UseBoot(ItemType type)
    {
        mainCharacterController.UseBoot(type);
    }

    public void UnUseBoot(ItemType type)
    {
        mainCharacterController.UnUseBoot(type);
    }

    public TeamConfig GetConfigHome()
    {
        return ConfigManager.instance.configTeam.GetConfigById(homeTeamId);
    }

    public TeamConfig GetConfigGuest()
    {
        return ConfigManager.instance.configTeam.GetConfigById(guestTeamId);
    }
}

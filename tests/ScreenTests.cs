/*
 * Drives the menu screens by clicking named objects and pressing Escape, then checks the game
 * status, the recorded button status and which screens exist. Each test starts on the booted menu.
 * Play clicked twice moves from the menu through the boost shop into a round, which PlayRound
 * relies on. Boost shop rows are checked as boosts are bought by video, used and unused. Pause,
 * setting and notice dialogs are checked to return to the screen they came from and to run or skip
 * their callbacks.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using RProject;
using Xunit;

public class ScreenTests : SceneTest
{
    [Fact]
    public void BootShowsTheMenu()
    {
        // After boot, the menu shows a best of 0 with the bronze cup, and the GUI's manual width
        // equals the 640-pixel test screen width.
        Assert.Equal(GameStatus.Menu, Game.currentStatus);
        Assert.Equal("0", Text("Best"));
        Assert.Equal("CupBronze", Sprite("Cup"));
        Assert.Equal(640f, GuiManager.instance.manualWidth);
    }

    [Fact]
    public void MenuButtons()
    {
        // The achievements and leaderboard clicks write to the console here. Output is captured
        // and restored before asserting, so later tests keep the real console.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Click("Achi");
        Click("Score");
        Console.SetOut(console);
        Assert.Contains("achievements UI", output.ToString());
        Assert.Contains("leaderboard UI", output.ToString());

        // Setting replaces the menu with the setting screen and records ButtonSetting.
        Click("Setting");
        Assert.Equal(GameStatus.Setting, Game.currentStatus);
        Assert.Equal(AllStatus.ButtonSetting, Game.allStatus);
        Assert.Null(Find("Menu"));
        Assert.NotNull(Find("SettingScreen"));

        Click("Back");
        Assert.Equal(GameStatus.Menu, Game.currentStatus);
        Assert.Null(Find("SettingScreen"));
        // Play from the menu opens the boost shop, not a round.
        Click("Play");
        Assert.Equal(GameStatus.BoostShop, Game.currentStatus);
        Assert.Null(Find("Menu"));
        Assert.NotNull(Find("BoostShop"));
    }

    [Fact]
    public void SettingBackReturnsWhereItCameFrom()
    {
        // Play twice starts a round and Escape pauses it. Setting opened from the pause screen
        // records ButtonPauseSetting instead of ButtonSetting.
        Click("Play");
        Click("Play");
        Escape();
        Click("Setting");
        Assert.Equal(AllStatus.ButtonPauseSetting, Game.allStatus);
        Assert.Null(Find("PauseScreen"));
        // Back from there returns to Pause and brings back the pause screen rather than the menu.
        Click("Back");
        Assert.Equal(GameStatus.Pause, Game.currentStatus);
        Assert.NotNull(Find("PauseScreen"));
    }

    [Fact]
    public void BoostRowsShowTheirConfigAndReplayInfoTweens()
    {
        Click("Play");
        Assert.Equal("Fire Ball", Text("FireBallName"));
        Assert.Equal("Goals score double", Text("FireBallDes"));
        Assert.Equal("IconFireBall", Sprite("FireBallIcon"));
        Assert.Equal("Shield", Text("ShieldName"));

        // ExtraScoreInfo carries two tweens. Open plays only the first, a second open replays it,
        // and close plays the second. Resets match plays, giving 2 and 1 for both counts.
        UITweener[] tweens = Find("ExtraScoreInfo").GetComponents<UITweener>();
        Click("ExtraScoreInfoOpen");
        Assert.Equal(new[] { 1, 0 }, tweens.Select(item => item.plays));
        Click("ExtraScoreInfoOpen");
        Click("ExtraScoreInfoClose");
        Assert.Equal(new[] { 2, 1 }, tweens.Select(item => item.plays));
        Assert.Equal(new[] { 2, 1 }, tweens.Select(item => item.resets));
    }

    [Fact]
    public void BoostButtonBuysByVideoUsesAndUnuses()
    {
        Click("Play");
        // A fresh row owns none and shows a yellow Free button with no overlay.
        AssertRow("FireBall", " x 0", "Free", "ButtonYellow", Vector3.zero);

        // The button asks for confirmation, and Cancel closes the notice without buying.
        Click("FireBallStt");
        Assert.Equal("Confirm", Text("Title1"));
        Click("Cancel");
        Assert.Null(Find("NoticeGui"));
        Click("FireBallStt");
        // A skipped video ad leaves the row unchanged.
        Advertisement.nextResult = ShowResult.Skipped;
        Click("Apply");
        AssertRow("FireBall", " x 0", "Free", "ButtonYellow", Vector3.zero);

        // A completed ad grants one boost. The next click uses it (amount 0, Used, orange, overlay
        // at scale 1), and one more unuses it back to one owned.
        Click("FireBallStt");
        Click("Apply");
        AssertRow("FireBall", " x 1", "Use", "ButtonGreen", Vector3.zero);
        Click("FireBallStt");
        AssertRow("FireBall", " x 0", "Used", "ButtonOrgrane", Vector3.one);
        Click("FireBallStt");
        AssertRow("FireBall", " x 1", "Use", "ButtonGreen", Vector3.zero);

        // Boosts added from code show up in the row at once, here two shields.
        Game.mainCharacterController.AddBoot(ItemType.Shield, 2);
        AssertRow("Shield", " x 2", "Use", "ButtonGreen", Vector3.zero);
    }

    /// <summary>
    /// Finds the row's parts by the names row+Amount, row+SttText, row+Stt and row+Over. Only the
    /// overlay's x scale is compared.
    /// </summary>
    static void AssertRow(string row, string amount, string stt, string sprite, Vector3 over)
    {
        Assert.Equal(amount, Text(row + "Amount"));
        Assert.Equal(stt, Text(row + "SttText"));
        Assert.Equal(sprite, Sprite(row + "Stt"));
        Assert.Equal(over.x, Find(row + "Over").transform.localScale.x);
    }

    [Fact]
    public void BoostShopBackAndPlay()
    {
        // Back from the shop returns to the menu and removes the shop.
        Click("Play");
        Click("Back");
        Assert.Equal(GameStatus.Menu, Game.currentStatus);
        Assert.Null(Find("BoostShop"));

        // A point won while in the shop is cleared when Play starts the round, which records
        // ButtonPlay.
        Click("Play");
        UI.PlayerWinOrLose(true);
        Click("Play");
        Assert.Equal(GameStatus.Play, Game.currentStatus);
        Assert.Equal(AllStatus.ButtonPlay, Game.allStatus);
        Assert.Equal(0, UI.GetPlayerScore());
        Assert.Null(Find("BoostShop"));
    }

    [Fact]
    public void PauseResumeAndExitKeepingTheBestScore()
    {
        // After a 25-point round, Escape pauses with the quit prompt. Resume moves to Resume
        // status and removes the pause screen.
        PlayRound(25);
        Escape();
        Assert.Equal(GameStatus.Pause, Game.currentStatus);
        Assert.Equal("Quit game", Text("Title1"));
        Click("Resume");
        Assert.Equal(GameStatus.Resume, Game.currentStatus);
        Assert.Null(Find("PauseScreen"));

        // With two shields and one in use, exiting leaves none active and one in inventory. The
        // best becomes 25 with the silver cup, and no notice remains open.
        Game.mainCharacterController.AddBoot(ItemType.Shield, 2);
        Game.UseBoot(ItemType.Shield);
        Escape();
        Click("Exit");
        Assert.Equal(GameStatus.Menu, Game.currentStatus);
        Assert.Equal(AllStatus.ButtonExitRound, Game.allStatus);
        Assert.Equal(0, Game.GetAmountActiveBoot(ItemType.Shield));
        Assert.Equal(1, Game.GetAmountInvenBoot(ItemType.Shield));
        Assert.Equal("25", Text("Best"));
        Assert.Equal("CupSilver", Sprite("Cup"));
        Assert.Null(Find("NoticeGui"));

        // A later 2-point round, exited through the pause prompt's Apply, returns to the menu but
        // keeps the higher best of 25.
        PlayRound(2);
        Escape();
        Click("Apply");
        Assert.Equal(GameStatus.Menu, Game.currentStatus);
        Assert.Equal("25", Text("Best"));
    }

    /// <summary>
    /// Passes through the menu and the shop, gives the enemy 5 points, then wins the given number
    /// of points, which later shows as the best.
    /// </summary>
    void PlayRound(int score)
    {
        Click("Play");
        Click("Play");
        UI.EnemyPlusScore(5);
        for (int i = 0; i < score; i++)
        {
            UI.PlayerWinOrLose(true);
        }
    }

    [Fact]
    public void NoticeButtonsRunTheirCallbacks()
    {
        int yes = 0, no = 0;
        // Opens a question notice with a yes callback and a no callback, so the test can count how
        // often each runs.
        Action show = () => NoticeViewController.instance.ShowMe(RMessageType.Question, "Title", "Sub", "Caption", () => yes++, () => no++);
        show();
        Assert.Equal("Sub", Text("Title2"));
        Assert.Equal("Caption", Text("Caption"));
        // Apply and Ok each run yes, Cancel runs no, and NoticeBack runs neither, giving 2 and 1.
        // Every button closes the notice.
        Click("Apply");
        Assert.Null(Find("NoticeGui"));
        show();
        Click("Ok");
        show();
        Click("Cancel");
        show();
        Click("NoticeBack");
        Assert.Equal((2, 1), (yes, no));
        Assert.Null(Find("NoticeGui"));

        // Changing the game status to Menu closes an open notice without running either callback.
        show();
        Game.SetStatus(GameStatus.Menu);
        Assert.Null(Find("NoticeGui"));
        Assert.Equal((2, 1), (yes, no));

        // For each button, a callback that opens another notice leaves that new notice up with its
        // own title, so the click does not close it.
        foreach (string button in new[] { "Apply", "Ok", "Cancel" })
        {
            NoticeViewController.instance.ShowMe(RMessageType.Question, "First", "", show, show);
            Click(button);
            Assert.Equal("Title", Text("Title1"));
        }
    }

    [Fact]
    public void EscapeOnTheMenuAsksToQuit()
    {
        // Escape on the menu asks to quit. Cancel stays on the menu and does not request quitting.
        Escape();
        Assert.Equal("Quit game", Text("Title1"));
        Click("Cancel");
        Assert.Equal(GameStatus.Menu, Game.currentStatus);
        Assert.NotNull(Find("Menu"));
        Assert.False(Application.quitRequested);

        Escape();
        // Apply on the same prompt requests the application to quit.
        Click("Apply");
        Assert.True(Application.quitRequested);
    }
}

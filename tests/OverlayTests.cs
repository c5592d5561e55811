/*
 * Exercises the in-game overlay from a freshly booted scene, reaching it through UI and the game
 * manager through Game. Calls within a test build on each other: the running score, the trail
 * points and the opened views carry from one step to the next. Each test covers one area, such as
 * scoring and its labels and events, the start and play timers, the result buttons, swipe trail
 * sampling, the ball marker, warnings, or view creation.
 */
using System.Collections.Generic;
using UnityEngine;
using RProject;
using Xunit;

public class OverlayTests : SceneTest
{
    [Fact]
    public void Scoring()
    {
        // The final check expects eight ScoreChange events, one for each of the eight scoring
        // calls below.
        int changes = 0;
        UI.ScoreChange += () => changes++;
        UI.PlayerPlusScore(EnemyDetectScore.Good, GameScoreStatus.Normal, ItemType.FireBall);
        Assert.Equal(1, UI.GetPlayerScore());
        Assert.Equal("Pass +1", UI.lblTypeScore.text);
        Assert.Equal(Color.white, UI.lblTypeScore.color);
        Assert.True(UI.lblTypeScore.gameObject.activeSelf);
        Assert.Equal(1, UI.lblTypeScore.GetComponent<TweenPosition>().plays);

        // The label shows +4 while the total rises by 8, from 1 to 9, so the shown amount and the
        // added amount differ under these settings.
        UI.PlayerPlusScore(EnemyDetectScore.Perfect, GameScoreStatus.Double, ItemType.ExtraScore);
        Assert.Equal(1 + 8, UI.GetPlayerScore());
        Assert.Equal("Near Miss +4", UI.lblTypeScore.text);
        Assert.Equal(Color.yellow, UI.lblTypeScore.color);

        UI.PlayerPlusScore(EnemyDetectScore.GoalPerfect, GameScoreStatus.Normal, ItemType.ExtraScore);
        UI.PlayerPlusScore(EnemyDetectScore.GoalGood, GameScoreStatus.Normal, ItemType.FireBall);
        // The two goal calls together add 11, taking 9 to 20. Each replays the goal label's scale
        // tween, which gives two plays.
        Assert.Equal(9 + 5 + 6, UI.GetPlayerScore());
        Assert.Equal("Wonderful +6", UI.lblTypeGoalScore.text);
        Assert.Equal(2, UI.lblTypeGoalScore.GetComponent<TweenScale>().plays);

        // With GoalPerfect gone from the score table, the same kind of call adds only 1, taking 20
        // to 21.
        Game.dicScoreDefine.Remove(EnemyDetectScore.GoalPerfect);
        UI.PlayerPlusScore(EnemyDetectScore.GoalPerfect, GameScoreStatus.Normal, ItemType.Shield);
        Assert.Equal(21, UI.GetPlayerScore());

        // The win, the loss and two enemy points together raise the player's total by exactly one,
        // from 21 to 22.
        UI.PlayerWinOrLose(true);
        UI.PlayerWinOrLose(false);
        UI.EnemyPlusScore(2);
        Assert.Equal(22, UI.GetPlayerScore());
        Assert.Equal(8, changes);
        UI.DefaultScore();
        Assert.Equal(0, UI.GetPlayerScore());
    }

    [Fact]
    public void Timing()
    {
        // A startup time of 1 shows Ready. A time of 0.2 shows Go but leaves the label hidden
        // until EnableTimeStartup shows it and plays its scale tween once.
        UI.SetTimeStartup(1f);
        Assert.Equal("Ready", UI.lblTimeStartup.text);
        UI.SetTimeStartup(0.2f);
        Assert.Equal("Go", UI.lblTimeStartup.text);
        Assert.False(UI.lblTimeStartup.gameObject.activeSelf);
        UI.EnableTimeStartup(true);
        Assert.True(UI.lblTimeStartup.gameObject.activeSelf);
        Assert.Equal(1, UI.lblTimeStartup.GetComponent<TweenScale>().plays);

        bool raised = false;
        UI.TimeChange += () => raised = true;
        UI.SetTimePlay(42f);
        Assert.True(raised);
        Assert.Equal(42f, UI.timePlayGame);

        // Enabling the timeout twice still gives one tween play, so a repeat enable while it is
        // already shown does not replay it.
        UITweener tween = UI.goTimeTimeOut.GetComponent<UITweener>();
        UI.EnableTimeTimeOut(true);
        UI.EnableTimeTimeOut(true);
        Assert.True(UI.goTimeTimeOut.activeSelf);
        Assert.Equal(1, tween.plays);
        UI.EnableTimeTimeOut(false);
        Assert.False(UI.goTimeTimeOut.activeSelf);
    }

    [Fact]
    public void ResultButtons()
    {
        // ResetScore on the result screen brings a won point back to zero.
        GuiManager.instance.ShowResult(GameStatus.Play);
        UI.PlayerWinOrLose(true);
        Click("ResetScore");
        Assert.Equal(0, UI.GetPlayerScore());

        UI.PlayerWinOrLose(true);
        // Revive returns to Play with a zero score and does not request quitting. Exit does
        // request it.
        Click("Revive");
        Assert.Equal(GameStatus.Play, Game.currentStatus);
        Assert.Equal(0, UI.GetPlayerScore());
        Assert.False(Application.quitRequested);

        Click("Exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SwipeTrail()
    {
        // On the 640x960 test screen, point (320, 960) lands at local (0, 480): centred in x and
        // half the height in y.
        UI.SetTrailPosition(new Vector2(320, 960));
        Assert.Equal(480f, UI.trailRenderer.transform.localPosition.y);
        Assert.Equal(0f, UI.trailRenderer.transform.localPosition.x);

        // A swipe bent left yields samples at one third and two thirds with negative y. Bending
        // right flips the sign, and the second sample mirrors the left one to five decimal places.
        List<Vector2> left = Swipe(-100);
        Assert.Equal(new[] { 1f / 3f, 2f / 3f }, new[] { left[0].x, left[1].x });
        Assert.True(left[0].y < 0 && left[1].y < 0);
        List<Vector2> right = Swipe(100);
        Assert.True(right[0].y > 0 && right[1].y > 0);
        Assert.Equal(-left[1].y, right[1].y, 5);

        UI.CleanPosList();
        // With no points stored, GetHeightOfTrail is expected to throw rather than return an empty
        // list.
        Assert.Throws<System.ArgumentOutOfRangeException>(() => UI.GetHeightOfTrail());
    }

    /// <summary>A swipe up the screen whose middle bends by dx pixels.</summary>
    static List<Vector2> Swipe(float dx)
    {
        // Clears the earlier points so each swipe stands alone. Nine points from y 100 to 900 keep
        // x at 320 at both ends and shift by dx in between.
        UI.CleanPosList();
        for (int y = 100; y <= 900; y += 100)
        {
            UI.SetTrailPosition(new Vector2(320 + (y == 100 || y == 900 ? 0 : dx), y));
        }
        return UI.GetHeightOfTrail();
    }

    [Fact]
    public void BallMarkerFollowsTheBall()
    {
        Assert.False(UI.ball.gameObject.activeSelf);
        UI.EnableBall(true);
        // Ball at (10,20,5), game camera at (4,4,0) and UI camera at (1,2,3) are expected to give
        // a marker at (7,18,0) after one frame, matching 10-4+1 and 20-4+2 with z at 0.
        GameManager.instance.mainCharacterController.playerController.ballController.myCollider.transform.position = new Vector3(10, 20, 5);
        GameManager.instance.mainCharacterController.cameraController.transform.position = new Vector3(4, 4, 0);
        GuiManager.instance.uICamera.transform.position = new Vector3(1, 2, 3);
        Engine.Frame();
        Assert.Equal(new Vector3(7, 18, 0), UI.ball.transform.position);

        UI.EnableTapToContinue(true);
        Assert.True(UI.tapToContinue.gameObject.activeSelf);
    }

    [Fact]
    public void WarningSpawnsUnderTheController()
    {
        // The spawned warning keeps the requested side and is parented under the warning
        // controller.
        WarningObjectController warning = UI.SpawnWarningObjectController(Warning.Right);
        Assert.Equal(Warning.Right, warning.warning);
        Assert.Same(UI.warningController.transform, warning.transform.parent);
    }

    [Fact]
    public void ResultAndScoreTableAreCreatedOnceAndAgainAfterDestroy()
    {
        // Showing the result and the score table twice still leaves exactly one of each under the
        // GUI manager.
        GuiManager.instance.ShowResult(GameStatus.Play);
        GuiManager.instance.ShowScoreTable(GameStatus.Play);
        ResultViewController result = GuiManager.instance.gameObject.GetComponentInChildren<ResultViewController>();
        GuiManager.instance.ShowResult(GameStatus.Play);
        GuiManager.instance.ShowScoreTable(GameStatus.Play);
        Assert.Single(GuiManager.instance.GetComponentsInChildren<ResultViewController>());
        Assert.Single(GuiManager.instance.GetComponentsInChildren<ScoreTableController>());

        // Once the result view is destroyed, the next ShowResult builds a new instance instead of
        // reusing the old reference.
        Object.DestroyImmediate(result.gameObject);
        GuiManager.instance.ShowResult(GameStatus.Play);
        ResultViewController again = GuiManager.instance.gameObject.GetComponentInChildren<ResultViewController>();
        Assert.NotNull(again);
        Assert.NotSame(result, again);
    }

    [Fact]
    public void FlagsShowTheTeams()
    {
        // One frame after the score table opens, the home side shows a full team name and the
        // guest side a three-letter one.
        GuiManager.instance.ShowScoreTable(GameStatus.Play);
        Engine.Frame();
        Assert.Equal("FlagRed", Sprite("HomeFlag"));
        Assert.Equal("Red Lions", Text("HomeName"));
        Assert.Equal("FlagBlue", Sprite("GuestFlag"));
        Assert.Equal("BLU", Text("GuestName"));
    }
}

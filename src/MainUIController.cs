/*
 * Runs the in-game overlay: scores, the startup and time-out indicators, the score popups, a
 * marker that follows the ball, and the swipe trail. Score setters raise ScoreChange and
 * SetTimePlay raises TimeChange, so listeners repaint from those events. Update handles the Escape
 * key and keeps the ball marker over the ball by passing through screen space between the game
 * camera and the UI camera. Touch points are added with SetTrailPosition after CleanPosList;
 * GetHeightOfTrail then reads the recorded list to tell how far and to which side the swipe bends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainUIController : MonoBehaviour
{

    //for delegate
    [HideInInspector]
    public event Action ScoreChange;

    private int _playerScore = 0;
    /// <summary>
    /// Every assignment raises ScoreChange, even when the value is unchanged, so DefaultScore
    /// raises it twice.
    /// </summary>
    private int playerScore
    {
        get { return _playerScore; }
        set 
        {
            _playerScore = value;
            if (ScoreChange != null)
            {
                ScoreChange();
            }
        }
    }
    private int _enemyScore = 0;
    private int enemyScore
    {
        get { return _enemyScore; }
        set 
        {
            _enemyScore = value;
            if (ScoreChange != null)
            {
                ScoreChange();
            }
        }
    }

    [HideInInspector]
    public event Action TimeChange;

    public float timePlayGame = 0;
    //Cau hinh outside
    public TrailRenderer trailRenderer;
    /// <summary>
    /// Trail points in UI units, in the order they were added; cleared only by CleanPosList.
    /// </summary>
    List<Vector3> listPosition = new List<Vector3>();
    public TextMesh lblTypeScore;
    public TextMesh lblTypeGoalScore;
    
    //UI
    public TextMesh lblTimeStartup;
    public GameObject goTimeTimeOut;
    //Warning
    public WarningController warningController;

    public SpriteRenderer ball;
    public TextMesh tapToContinue;

	// Use this for initialization
	void Awake ()
    {
        // Runs in Awake, so these elements are hidden before any Start method runs.
        CleanPosList();
        EnableTimeStartup(false);
        EnableBall(false);
        EnableTapToContinue(false);
	}

    // Update is called once per frame
    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // In the menu, Escape asks whether to quit, and "no" sets the status to Menu again.
            // Elsewhere the game is paused first so it stays paused while the question is open;
            // "yes" goes to the menu and "no" resumes.
            RProject.GameStatus sttgame = GameManager.instance.GetCurrentStatus();
            if (sttgame == RProject.GameStatus.Menu)
            {
                NoticeViewController.instance.ShowMe(RProject.RMessageType.Question, "Quit game", "Do you want to quit game?", () =>
                {
                    Application.Quit();
                }, 
                () =>
                {
                    GameManager.instance.SetStatus(RProject.GameStatus.Menu);
                });
            }
            else
            {
                GameManager.instance.SetStatus(RProject.GameStatus.Pause);

                NoticeViewController.instance.ShowMe(RProject.RMessageType.Question, "Quit game", "Do you want to quit game?", () =>
                {
                    GameManager.instance.SetStatus(RProject.GameStatus.Menu);
                },
                () =>
                {
                    GameManager.instance.Resume();
                });
            }
        }


        UpdateBall();

	}

    private void UpdateBall()
    {
        if (ball.gameObject.activeSelf)
        {
            // The ball collider's world position goes to screen pixels through the game camera,
            // then to a world point of the UI camera. z is set to 0 so the marker lies on the UI
            // plane.
            Vector3 pos = GameManager.instance.mainCharacterController.cameraController._camera.WorldToScreenPoint(GameManager.instance.mainCharacterController.playerController.ballController.myCollider.transform.position);

            pos = GuiManager.instance.uICamera.ScreenToWorldPoint(pos);
            pos.z = 0;
            ball.transform.position = pos;
        }
    }

    public void EnableBall (bool value)
    {
        ball.gameObject.SetActiveRecursively(value);
    }

    public void EnableTapToContinue (bool value)
    {
        tapToContinue.gameObject.SetActiveRecursively(value);
    }

    public void OnClick()
    {
        // Picks the action by the name of the clicked UI object; any other name does nothing.
        switch (UICamera.selectedObject.name)
        {
            case "Revive":
                GameManager.instance.PlayerReplay();
                DefaultScore();
                break;
            case "ResetScore":
                DefaultScore();
                break;
            case "Exit":
                Application.Quit();
                break;

            default:
                break;
        }
    }

    public void DefaultScore()
    {
        playerScore = 0;
        enemyScore = 0;
    }
    public void PlayerWinOrLose(bool isWin)
    {
        if (isWin)
        {
            playerScore ++;
        }
        else
        {
            enemyScore ++;
        }
    }

    public void PlayerPlusScore(RProject.EnemyDetectScore currentEnemyDetectScore, RProject.GameScoreStatus scoreStatus, RProject.ItemType itemBoot)
    {
        // The coefficient is the value mapped to this detection result, or 1 when the dictionary
        // has no entry.
        Dictionary<RProject.EnemyDetectScore, int> dicScoreDefine = GameManager.instance.dicScoreDefine;
        int currCoeff = 1;
        if (dicScoreDefine.ContainsKey(currentEnemyDetectScore))
        {
            currCoeff = dicScoreDefine[currentEnemyDetectScore];
        }

        //for boost
        int specialScore = 0;
        // ExtraScore doubles the coefficient for Good and Perfect passes, and FireBall doubles it
        // for the two goal results; other boosts leave it unchanged.
        switch (itemBoot)
        {
            case RProject.ItemType.HardMode:
                break;
            case RProject.ItemType.ExtraScore:
                if (currentEnemyDetectScore == RProject.EnemyDetectScore.Good
                || currentEnemyDetectScore == RProject.EnemyDetectScore.Perfect)
                {
                    specialScore = currCoeff;
                }
                break;
            case RProject.ItemType.FireBall:
                if (currentEnemyDetectScore == RProject.EnemyDetectScore.GoalGood
                || currentEnemyDetectScore == RProject.EnemyDetectScore.GoalPerfect)
                {
                    specialScore = currCoeff;
                }
                break;
            case RProject.ItemType.Shield:
                break;
            default:
                break;
        }
        currCoeff = currCoeff + specialScore;

        // Points added are the coefficient times the integer value of scoreStatus, while the popup
        // shows only the coefficient. For example, with Perfect mapped to 2, ExtraScore active and
        // scoreStatus worth 3, the coefficient becomes 4, 12 points are added and the label reads
        // "Near Miss +4". None and Done add nothing.
        switch (currentEnemyDetectScore)
        {
            case RProject.EnemyDetectScore.None:
                break;
            case RProject.EnemyDetectScore.Good:
                playerScore += currCoeff * (int)scoreStatus;
                lblTypeScore.text = "Pass +" + currCoeff;
                lblTypeScore.color = Color.white;
                break;
            case RProject.EnemyDetectScore.Perfect:
                playerScore += currCoeff * (int)scoreStatus;
                lblTypeScore.text = "Near Miss +" + currCoeff;
                lblTypeScore.color = Color.yellow;
                break;
            case RProject.EnemyDetectScore.GoalGood:
                playerScore += currCoeff * (int)scoreStatus;
                lblTypeGoalScore.text = "Wonderful +" + currCoeff;
                lblTypeGoalScore.color = Color.white;
                break;
            case RProject.EnemyDetectScore.GoalPerfect:
                playerScore += currCoeff * (int)scoreStatus;
                lblTypeGoalScore.text = "Perfect +" + currCoeff;
                lblTypeGoalScore.color = Color.yellow;
                break;
            case RProject.EnemyDetectScore.Done:
                break;
            default:
                break;
        }

        // Pass results replay the colour, scale and position tweens of lblTypeScore. Goal results
        // re-enable and replay every tweener on lblTypeGoalScore. In both cases the label is then
        // activated.
        switch (currentEnemyDetectScore)
        {
            case RProject.EnemyDetectScore.None:
                break;
            case RProject.EnemyDetectScore.Good:
            case RProject.EnemyDetectScore.Perfect:
                lblTypeScore.GetComponent<TweenColor>().ResetToBeginning();
                lblTypeScore.GetComponent<TweenColor>().Play();
                lblTypeScore.GetComponent<TweenScale>().ResetToBeginning();
                lblTypeScore.GetComponent<TweenScale>().Play();
                lblTypeScore.GetComponent<TweenPosition>().ResetToBeginning();
                lblTypeScore.GetComponent<TweenPosition>().Play();
                lblTypeScore.gameObject.SetActiveRecursively(true);
                break;
            case RProject.EnemyDetectScore.GoalGood:
            case RProject.EnemyDetectScore.GoalPerfect:
                var tws = lblTypeGoalScore.gameObject.GetComponents<UITweener>();
                foreach (UITweener item in tws)
                {
                    item.enabled = true;
                    item.ResetToBeginning();
                    item.Play();
                }

                lblTypeGoalScore.gameObject.SetActiveRecursively(true);
                break;
            case RProject.EnemyDetectScore.Done:
                break;
            default:
                break;
        }
    }

    public void EnemyPlusScore(int score)
    {
        enemyScore += score;
    }

    //--------------- Use new calc trail
    public void CleanPosList()
    {
        listPosition.Clear();
    }


    public void SetTrailPosition (Vector2 pos)
	{
        // Moves the origin from the screen's bottom-left corner to its centre and scales by
        // manualHeight / Screen.height, so points stay in UI units on any resolution. On a
        // 1080x1920 screen with a manual height of 960, the touch (1080, 1920) becomes (270, 480,
        // 0.5).
        Vector3 worldpos = new Vector3(pos.x - Screen.width/2, pos.y - Screen.height/2, 1);
        worldpos = worldpos / Screen.height * GuiManager.instance.manualHeight;
        listPosition.Add(worldpos);
        // The trail renderer is moved to the latest point so it draws the stroke.
        trailRenderer.transform.localPosition = worldpos;
	}

    /// <summary>
    /// Get Vector x : 
    /// Vector y : heigh
    /// </summary>
    /// <returns></returns>
    public List<Vector2> GetHeightOfTrail()
    {
        // Needs at least one recorded point, since an empty list makes the indexing throw. Returns
        // two samples: x is the fraction 1/3 or 2/3 along the stroke, and y is a signed bend.
        List<Vector2> listheight = new List<Vector2>();

        //Check which side: 1: left; -1: right or left straight line
        Vector3 u = listPosition[listPosition.Count - 1] - listPosition[0];
        Vector2 point1 = new Vector2(listPosition[0].x, listPosition[0].y);
        Vector2 point2 = new Vector2(listPosition[listPosition.Count - 1].x, listPosition[listPosition.Count - 1].y);
        Vector2 height = new Vector2();
        int sideVote = 0;
        // Each point votes +1 if it lies left of the chord from the first to the last point, or -1
        // otherwise; points on the chord count as right.
        for (int i = 0; i < listPosition.Count; i++)
        {
            Vector2 point = new Vector2(listPosition[i].x, listPosition[i].y);
            if (isLeft(point1, point2, point))
            {
                sideVote = sideVote + 1;
            }
            else
            {
                sideVote = sideVote - 1;
            }
        }

        //find heigh
        int index = listPosition.Count / 4;
        // The cross product's length is |u| times this point's distance from the chord line,
        // provided the points share one z, as SetTrailPosition gives them on a fixed screen size.
        // That length is then divided by 24000. For example, 8 points sample indices 2 and then 4.
        height.y = Vector3.Cross(u, listPosition[index] - listPosition[0]).magnitude / 24000f;
        height.x = 1f / 3f;
        // A left majority, or a tie, makes the height negative; a right majority makes it
        // positive.
        if (sideVote >= 0)
        {
            height.y = -Math.Abs(height.y);
        }
        else
        {
            height.y = Math.Abs(height.y);
        }
        listheight.Add(height);


        //find heigh
        index = listPosition.Count * 2 / 4;
        height.y = Vector3.Cross(u, listPosition[index] - listPosition[0]).magnitude / 24000f;
        height.x = 2f / 3f;
        if (sideVote >= 0)
        {
            height.y = -Math.Abs(height.y);
        }
        else
        {
            height.y = Math.Abs(height.y);
        }
        listheight.Add(height);

        return listheight;
    }

    bool isLeft(Vector2 start, Vector2 end, Vector2 point)
    {
        // Sign of the 2D cross product of (end - start) and (point - start): positive means the
        // point is left of the line when looking from start to end. A collinear point gives false.
        return ((end.x - start.x) * (point.y - start.y) - (end.y - start.y) * (point.x - start.x) > 0);
    }









    public void SetTimeStartup (float time)
    {
        // At 0.25 or more the label reads "Ready", below that "Go"; for example, 0.3 gives Ready
        // and 0.2 gives Go.
        if (time >= 0.25f)
        {
            lblTimeStartup.text = "Ready";
        }
        else
        {
            lblTimeStartup.text = "Go";
        }
    }

    public void EnableTimeStartup (bool value)
    {
        lblTimeStartup.gameObject.SetActiveRecursively(value);
        if (value)
        {
            lblTimeStartup.GetComponent<TweenScale>().ResetToBeginning();
            lblTimeStartup.GetComponent<TweenScale>().Play();
        }
    }

	public void SetTimePlay (float time)
	{
        timePlayGame = time;
        if (TimeChange != null)
        {
            TimeChange();
        }
	}

    public void EnableTimeTimeOut(bool value)
    {
        // Acts only on a change of state, so the tweens restart when the object goes from hidden
        // to shown and not on repeated calls with true.
        if (goTimeTimeOut.active != value)
        {
            goTimeTimeOut.SetActiveRecursively(value);
            if (value)
            {
                UITweener[] gotweeners = goTimeTimeOut.GetComponentsInChildren<UITweener>();
                foreach (UITweener item in gotweeners)
                {
                    item.ResetToBeginning();
                    item.Play();
                }
            }
        }
    }

    //Warning
    public WarningObjectController SpawnWarningObjectController(RProject.Warning warning)
    {
        return warningController.SpawnWarnigObject(warning);
    }

    public int GetPlayerScore()
    {
        return playerScore;
    }
}

/*
 * Enums shared by the game's scripts: game statuses, button actions, boost item types, scoring
 * results and warning sides; GameScoreStatus sets Normal to 1 and Double to 2 explicitly.
 */
namespace RProject
{
    public enum GameStatus { Menu, BoostShop, Setting, Pause, Resume, Play }

    public enum AllStatus { ButtonPlay, ButtonSetting, ButtonPauseSetting, ButtonResume, ButtonExitRound }

    public enum ItemType { FireBall, ExtraScore, Shield, HardMode }

    /// <summary>Indexes NoticeViewController.arrGroup.</summary>
    public enum RMessageType { Question }

    public enum EnemyDetectScore { None, Good, Perfect, GoalGood, GoalPerfect, Done }

    public enum GameScoreStatus { Normal = 1, Double = 2 }

    public enum Warning { Left, Right }
}

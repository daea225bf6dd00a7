/// <summary>
/// Names the game's events. Fragments pass a member's ToString to RegistEvent or RaiseEvent, so the
/// member name itself is the event key and renaming one changes that key. Members before the
/// comment marked sounds cover game flow, UI changes and prop counts; the rest are prefixed Sound.
/// </summary>
public enum GameEventTypes
{
    //balance
    GameOver,
    GameStart,
    GameLoaded,
    GameInitFinishEvent,
    GameStop,
    GameContinues,
    StartLoading,
    ScoreAdd,
    AddScoreEvent,
    BackToStartView,
    ReleaseABalloon,
    AngleChangeEvent,
    LifePointChangeEvent,
    ClearBalloon,
    NewLevel,
    ClickBalloonButton,
    UseProp,
    UIChanged,//UI预制体要发生改变的事件
    XiangpiniTimesUp,//技能功能完成了
    FanTimesUp,//技能功能完成了
    ChaorenNumChange,
    FanNumChange,
    XiangpiniNumChange,
    SoundSwitchChange,
    UnlockLevel,
    EventGoToLevel,
    ShowHand,
    EventStartCountRelife,


    SkillXiangpini,
    SkillChaoren,
    SkillFan,
    SkillYaoshui,
 
    //sounds
    SoundBalloonBroke,
    SoundBGLevel1,
    SoundBGLevel2,
    SoundBGLevel3,
    SoundClearance,
    SoundFan,
    SoundGameReturn,
    SoundGetABalloon,
    SoundLose,
    SoundMainViewMusic,
    SoundUsingAngle,
    SoundUsingXiangpini,
    SoundUsingYaoshui,
    SoundUsingChaoren,
    SoundButtonClick,
    SoundButtonWrongClick

}

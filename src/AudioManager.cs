/*
 * Plays sound effects and background music in response to game events. InitData indexes Clips by
 * clip name, and BindEvents registers one handler per sound event type. Each handler either plays
 * a one-shot effect over the current audio or swaps the background clip. A switch event turns all
 * sound on or off. InitData must run before any handler fires, because every handler looks its
 * clip up in the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;



public class AudioManager : MonoManager
{
    public List<AudioClip> Clips;

    /// <summary>
    /// Keyed by AudioClip.name; the handlers pass literal names, which must match a clip name in
    /// Clips or the lookup throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, AudioClip> m_clipDictionary;
    /// <summary>
    /// Starts on and is changed only by SoundSwitchChanged.
    /// </summary>
    private bool SoundSwitch = true;

    #region Functions
    public override void InitData()
    { 
        m_clipDictionary = new Dictionary<string, AudioClip>();

        for (int i = 0; i < Clips.Count; i++)
        {
            // Dictionary.Add throws ArgumentException if two clips in Clips share a name.
            m_clipDictionary.Add(Clips[i].name, Clips[i]);
        }
    }

    //方法，气球炸裂
    private void BalloonBrokeEvent(params object[] obj)
    { 
        //使用气球炸裂音效
        PlayShot("BalloonBroke");
	
    }

    //方法，背景音1
    private void BGLevel1Event(params object[] obj)
    {
        ChangeBGSound("BGLevel1");
    }

    //方法，背景音2
    private void BGLevel2Event(params object[] obj)
    {
        ChangeBGSound("BGLevel2");
    }

    //方法，背景音3
    private void BGLevel3Event(params object[] obj)
    {
        ChangeBGSound("BGLevel3");
    }

    //方法，清关
    private void ClearanceEvent(params object[] obj)
    {
        //使用清关道具音效
        PlayShot("Clearance");
    }

    //方法，风扇
    private void FanEvent(params object[] obj)
    {
        //使用风扇音效
        PlayShot("Fan");
    }

    //方法，游戏监测
    private void GameReturnEvent(params object[] obj)
    {
        //使用游戏监测音效
        PlayShot("GameReturn");
    }

    //方法，爆炸金币
    private void GetABalloonEvent(params object[] obj)
    {
        //随机爆炸金币音效
        PlayShot("GetABalloon");
    }

    //方法，游戏失败
    private void LoseEvent(params object[] obj)
    {
        //游戏失败音效
        PlayShot("Lose");
    }

    //方法，主界面背景音
    private void MainViewEvent(params object[] obj)
    {
        //主界面背景音
        ChangeBGSound("MainView");
    }

    //方法，使用角度道具
    private void UsingAngleEvent(params object[] obj)
    { 
        //使用角度道具音效
        PlayShot("UsingAngle");
    }

    //方法，使用箱皮逆
    private void UsingXiangpiniEvent(params object[] obj)
    { 
        //使用箱皮逆音效
        PlayShot("UsingXiangpini");
    }

    //方法，使用药水
    private void UsingYaoshuiEvent(params object[] obj)
    {
        //使用药水音效
        PlayShot("UsingYaoshui");
    }

    //方法，炒人
    private void UsingChaorenEvent(params object[] obj)
    {
        PlayShot("UsingChaoren");
    }

    //方法，点击按钮
    private void ButtonClickEvent(params object[] obj)
    {
        PlayShot("ButtonClick");
    }
    
    //方法，点击错误按钮
    private void SoundButtonWrongClickEvent(params object[] obj)
    {
        PlayShot("ButtonWrongClick");
    }


    //播放剪辑
    private void PlayShot(string clipName)
    {
        if (SoundSwitch)
        {
            // PlayOneShot leaves audio.clip untouched, so an effect plays on top of the background
            // music without replacing it.
            audio.PlayOneShot(m_clipDictionary[clipName]);
        }
    }

    //切换游戏背景musci
    private void ChangeBGSound(string clipName)
    {
        if (SoundSwitch)
        {
            // Setting the clip and calling Play restarts playback from the start of the new clip.
            audio.clip = m_clipDictionary[clipName];
            audio.Play();
        }
        else
        {
            // While sound is off, the requested clip is not stored; audio.clip keeps the previous
            // track, and that is what plays when sound is switched back on.
            audio.Stop();
        }
    }

    private void SoundSwitchChanged(params object[] obj)
    {
        // obj[0] must be a boxed bool; any other type throws InvalidCastException, and an empty
        // array throws IndexOutOfRangeException.
        SoundSwitch = (bool)obj[0];

        if (!SoundSwitch)
        {
            audio.Stop();
        }
        else
        {
            // Resumes by replaying whatever audio.clip was last set, from its beginning.
            audio.Play();
        }
    }

    /// <summary>
    /// Each event is keyed by the enum member's name string, so renaming a GameEventTypes member
    /// changes the key that senders must use.
    /// </summary>
    public override void BindEvents()
    {

        RegistEvent(GameEventTypes.SoundBalloonBroke.ToString(), BalloonBrokeEvent);

        RegistEvent(GameEventTypes.SoundBGLevel1.ToString(), BGLevel1Event);

        RegistEvent(GameEventTypes.SoundBGLevel2.ToString(), BGLevel2Event);

        RegistEvent(GameEventTypes.SoundBGLevel3.ToString(), BGLevel3Event);

        RegistEvent(GameEventTypes.SoundClearance.ToString(), ClearanceEvent);

        RegistEvent(GameEventTypes.SoundFan.ToString(), FanEvent);

        RegistEvent(GameEventTypes.SoundGameReturn.ToString(), GameReturnEvent);

        RegistEvent(GameEventTypes.SoundGetABalloon.ToString(), GetABalloonEvent);

        RegistEvent(GameEventTypes.SoundLose.ToString(), LoseEvent);

        RegistEvent(GameEventTypes.SoundMainViewMusic.ToString(), MainViewEvent);

        RegistEvent(GameEventTypes.SoundUsingAngle.ToString(), UsingAngleEvent);

        RegistEvent(GameEventTypes.SoundUsingXiangpini.ToString(), UsingXiangpiniEvent);

        RegistEvent(GameEventTypes.SoundUsingYaoshui.ToString(), UsingYaoshuiEvent);

        RegistEvent(GameEventTypes.SoundUsingChaoren.ToString(), UsingChaorenEvent);

        RegistEvent(GameEventTypes.SoundButtonClick.ToString(), ButtonClickEvent);

        RegistEvent(GameEventTypes.SoundButtonWrongClick.ToString(), SoundButtonWrongClickEvent);
        
        RegistEvent(GameEventTypes.SoundSwitchChange.ToString(), SoundSwitchChanged);

        base.BindEvents();
    }
    #endregion
}

/*
 * Drives the settings popup that shows and changes music, sound, grid display mode, vibration and
 * progress reset. Show greys out the reset button in the main game, plays the open tweens and
 * syncs every control from SoundManager and SettingManager state. The click handlers change that
 * state and update their own sprite or knob. Closing goes through Hide or OnClickExit, which both
 * attach a callback to the position tween's finish event through the single tweenPosDel field,
 * removing the previous one first so at most one of these callbacks stays registered.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;
using Rooster;

/// <summary>
/// Script Name: PopupSetting.cs
/// Script Function:
///     Popup settings contain:
///     Music
///     Sound
///     Toch drag..
/// </summary>
public class PopupSettings : MonoBehaviour
{
    /// <summary>
    /// Instance caches this after the first FindObjectOfType lookup; it stays null, and the search
    /// repeats, while no PopupSettings exists in the scene.
    /// </summary>
    private static PopupSettings instance;
    /// <summary>
    /// The cangat music.
    /// </summary>
    public Transform cangatMusic, cangatSound;
    /// <summary>
    /// The grid list.
    /// </summary>
    public List<UISprite> gridList;
    /// <summary>
    /// The text grid list.
    /// </summary>
    public List<UILabel> textGridList;
    public UISprite buttonVibrate;
    public UISprite buttonResetProgress;

    /// <summary>
    /// These are the knob targets for the switches: ChangeStatusMusicAndSound snaps to them, while
    /// clicks animate with musicPosition and soundPosition instead.
    /// </summary>
    private Vector3 musicPosOn, musicPosOff;
    private Vector3 soundPosOn, soundPosOff;

    public static PopupSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<PopupSettings>();
            }
            return instance;
        }
    }

    void Awake()
    {
    }
    /// <summary>
    /// Raises the enable event.
    /// </summary>
    void OnEnable()
    {
        // These are set on every enable, and before this runs they are Vector3.zero. Both switches
        // share the same pair, x -27.69 for on and 26.8 for off.
        musicPosOn = new Vector3(-27.69f, -3.41f, 0);
        musicPosOff = new Vector3(26.8f, -3.41f, 0);
        soundPosOn = new Vector3(-27.69f, -3.41f, 0);
        soundPosOff = new Vector3(26.8f, -3.41f, 0);
    }

    private void ChangeStatusMusicAndSound()
    {
        if (SoundManager.Instance.IsMusicOn)
        {
            cangatMusic.transform.localPosition = musicPosOn;
        }
        else
        {
            cangatMusic.transform.localPosition = musicPosOff;
        }
        if (SoundManager.Instance.IsSoundOn)
        {
            cangatSound.transform.localPosition = soundPosOn;
        }
        else
        {
            cangatSound.transform.localPosition = soundPosOff;
        }
    }

    // 0 : Hide
    // 1 : Drag
    // 2 : Always
    private void ChangeStatusGrid()
    {
        for (int i = 0; i < gridList.Count; i++)
        {
            gridList[i].spriteName = EncryptManager.decode("EQdHEDcGSAc=");
        }
        // Only one option is marked, by precedence IsHide, then IsOnDrag, then IsAlways; if none
        // is set, all stay unmarked. gridList needs at least three entries.
        if (SettingManager.Instance.IsHide)
        {
            gridList[0].spriteName = EncryptManager.decode("EQdHEDcGQA==");
        }
        else if (SettingManager.Instance.IsOnDrag)
        {
            gridList[1].spriteName = EncryptManager.decode("EQdHEDcGQA==");
        }
        else if (SettingManager.Instance.IsAlways)
        {
            gridList[2].spriteName = EncryptManager.decode("EQdHEDcGQA==");
        }
    }

    private void ChangeStatusVibrate()
    {
        if (SettingManager.Instance.VibrateOn())
        {
            buttonVibrate.spriteName = EncryptManager.decode("ABxMBgkdSz4BBg==");
        }
        else
        {
            buttonVibrate.spriteName = EncryptManager.decode("ABxMBgkdSz4BDhA=");
        }
    }

    public void OnClickMusic()
    {
        if (SoundManager.Instance.IsMusicOn)
        {
            // Turning music off plays the knob tween forward, and turning it on plays it back.
            musicPosition.PlayForward();
            SoundManager.Instance.MusicOff();
        }
        else
        {
            musicPosition.PlayReverse();
            SoundManager.Instance.MusicOn();
            // The scene is searched for a TowerSound; when one exists its own music restarts,
            // otherwise the home music plays.
            if (FindObjectOfType<TowerSound>() != null)
            {
                TowerSound.Instance.PlayMusic();
            }
            else
            {
                SoundManager.Instance.PlayMusic(Constants.HOME_MUSIC);
            }
        }

        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
    }
    public void OnClickSound()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        if (SoundManager.Instance.IsSoundOn)
        {
            soundPosition.PlayForward();
            SoundManager.Instance.SoundOff();
        }
        else
        {
            soundPosition.PlayReverse();
            SoundManager.Instance.SoundOn();
        }
    }

    /// <summary>
    /// Settings the grid.
    /// </summary>
    /// <param name="type">Type.</param>
    private void SettingGrid(int type)
    {
        // type is both the gridList index and the value stored by SetGrid. For example,
        // OnClickDrag passes 1, which clears all three sprites, marks gridList[1] and stores 1.
        for (int i = 0; i < gridList.Count; i++)
        {
            gridList[i].spriteName = EncryptManager.decode("EQdHEDcGSAc=");
        }
        gridList[type].spriteName = EncryptManager.decode("EQdHEDcGQA==");
        SettingManager.Instance.SetGrid(type);
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
    }

    public void OnClickHide()
    {
        SettingGrid(0);
    }
    public void OnClickDrag()
    {
        SettingGrid(1);
    }
    public void OnClickAlway()
    {
        SettingGrid(2);
    }
    public void OnClickResetProgress()
    {
        // Reset is refused in the main game, where Show has also greyed the button and disabled
        // its UIButton and UIButtonScale.
        if (GameContext.Instance.IsMainGame)
        {
            return;
        }
        // Progress is reset only when the confirm is accepted, and PopupConfirm drops this request
        // if it is already showing.
        PopupConfirm.Instance.Show(EncryptManager.decode("NRpAEgEbQw=="), Language.RESET_GAME, () =>
        {
            GameSharedPref.ResetGame();
            SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        });
    }
    /// <summary>
    /// Ons the click vibrate.
    /// </summary>
    public void OnClickVibrate()
    {
        if (SettingManager.Instance.VibrateOn())
        {
            buttonVibrate.spriteName = EncryptManager.decode("ABxMBgkdSz4BDhA=");
            SettingManager.Instance.SetVibrate(0);
        }
        else
        {
            buttonVibrate.spriteName = EncryptManager.decode("ABxMBgkdSz4BBg==");
            SettingManager.Instance.SetVibrate(1);
            // Vibrate fires only when switching on; switching off stores 0 without vibrating.
            SettingManager.Instance.Vibrate();
        }
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
    }

    /// <summary>
    /// Ons the click exit.
    /// </summary>
    public void OnClickExit()
    {
        // When the control settings are open, the popup closes and OnFinishShowGroup brings that
        // group back once the position tween ends. This branch returns early, skipping Hide, the
        // main-game root handling and the click sound.
        if (SettingControlManager.IsShow)
        {
            tweenAlpha.PlayReverse();
            tweenPosition.PlayReverse();
            SettingControlManager.Instance.ShowFade();
            tweenPosition.onFinished.Remove(tweenPosDel);
            tweenPosDel = new EventDelegate(OnFinishShowGroup);
            tweenPosition.onFinished.Add(tweenPosDel);
            return;
        }
        else
        {
            Hide();
            if (GameContext.Instance.IsMainGame)
            {
                UIMainGameManager.Instance.HideRoot();
            }
        }
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
    }

    // Finish
    private void OnFinishShowGroup()
    {
        SettingControlManager.Instance.ShowGroup();
    }

    // Show this instance.
    public void Show()
    {
        if (GameContext.Instance.IsMainGame)
        {
            buttonResetProgress.color = new Color(0.4862745f, 0.4862745f, 0.4862745f);
            buttonResetProgress.transform.parent.GetComponent<UIButton>().enabled = false;
            buttonResetProgress.transform.parent.GetComponent<UIButtonScale>().enabled = false;
        }
        else
        {
            buttonResetProgress.color = Color.white;
            buttonResetProgress.transform.parent.GetComponent<UIButton>().enabled = true;
            buttonResetProgress.transform.parent.GetComponent<UIButtonScale>().enabled = true;
        }
        // The old finish callback is dropped before the open tweens run, so neither OnFinish nor
        // OnFinishShowGroup fires when opening completes.
        tweenPosition.onFinished.Remove(tweenPosDel);
        tweenAlpha.PlayForward();
        tweenPosition.PlayForward();
        ChangeStatusMusicAndSound();
        ChangeStatusGrid();
        ChangeStatusVibrate();
    }

    // Hide this instance.
    public void Hide()
    {
        tweenAlpha.PlayReverse();
        tweenPosition.PlayReverse();
        // OnFinish replaces any earlier finish callback, so the main-game root is hidden only
        // after the close tween ends.
        tweenPosition.onFinished.Remove(tweenPosDel);
        tweenPosDel = new EventDelegate(OnFinish);
        tweenPosition.onFinished.Add(tweenPosDel);
    }

    private void OnFinish()
    {
        if (GameContext.Instance.IsMainGame)
        {
            UIMainGameManager.Instance.HideRootNotTween();
        }
    }

    public TweenAlpha tweenAlpha;
    public TweenPosition tweenPosition;
    public TweenPosition musicPosition, soundPosition;

    private EventDelegate tweenPosDel;
}

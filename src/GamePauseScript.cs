/*
 * Fills in the pause screen each time it is enabled: the sound toggle from the stored setting, the
 * mission number, three sub-mission boxes, and the daily challenge text split into a highlighted
 * done part and a plain remainder. Update counts down a short timer after each sound toggle and
 * rewrites the countdown to local midnight every frame. The audio list is captured once in Awake,
 * so sources created later are not touched by the toggle.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GamePauseScript : MonoBehaviour
{
    public UILabel DailyChallengeMissionLabel;
    public UILabel NextChallengeTimeLabel;
    public UILabel MissionNoLabel;
    public GameObject FirstSubMissionGamePauseObject;
    public GameObject SecondSubMissionGamePauseObject;
    public GameObject ThirdSubMissionGamePauseObject;
    public GameObject soundBtn;
    private UISprite FirstSubmissionGamePauseSprite;
    private UISprite SecondSubmissionGamePauseSprite;
    private UISprite ThirdSubmissionGamePauseSprite;
    private UILabel FirstSubMissionGamePauseNoLabel;
    private UILabel SecondSubMissionGamePauseNoLabel;
    private UILabel ThirdSubMissionGamePauseNoLabel;
    private AudioSource[] audioSources;
    private UISlicedSprite SoundBg;
    string TimeLeft;
    TimeSpan ChallengeTime;
    bool startTimer = false;
    float timer;
    public AudioSource maincameraaudioref;
    float timeVal = 0.5f;
    // Use this for initialization
    void Start()
    {
    }

    void Awake()
    {
        // A snapshot of every AudioSource found at Awake time, which StartSound and StopSound mute
        // or unmute.
        audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

        SoundBg = soundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();

        // The first box's label is child 0, while the second and third boxes use child 1; all
        // three sprites are child 2, so each box object must keep that child order.
        FirstSubMissionGamePauseNoLabel = FirstSubMissionGamePauseObject.transform.GetChild(0).GetComponent<UILabel>();

        FirstSubmissionGamePauseSprite = FirstSubMissionGamePauseObject.transform.GetChild(2).GetComponent<UISprite>();

        SecondSubMissionGamePauseNoLabel = SecondSubMissionGamePauseObject.transform.GetChild(1).GetComponent<UILabel>();

        SecondSubmissionGamePauseSprite = SecondSubMissionGamePauseObject.transform.GetChild(2).GetComponent<UISprite>();

        ThirdSubMissionGamePauseNoLabel = ThirdSubMissionGamePauseObject.transform.GetChild(1).GetComponent<UILabel>();

        ThirdSubmissionGamePauseSprite = ThirdSubMissionGamePauseObject.transform.GetChild(2).GetComponent<UISprite>();
    }
    // Update is called once per frame
    void Update()
    {
        // Uses unscaled time so the countdown keeps running while the game's time scale is 0
        // during pause. SoundButton sets it to 0.5, and startTimer is cleared once it runs out.
        if (timer > 0)
        {
            timer = timer - Time.unscaledDeltaTime;
        }
        else
            if (startTimer)
                startTimer = false;
        ShowNextChallengeTime();

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("JumpingKid");
    }

    void ShowNextChallengeTime()
    {
        // Time left until the next local midnight. At 22:15:30 this gives 1 : 44 : 30; the parts
        // are not zero-padded, so five minutes shows as "5".
        ChallengeTime = System.DateTime.Today.AddDays(1)
                                .Subtract(System.DateTime.Now);
        TimeLeft = ChallengeTime.Hours + " : "
                  + ChallengeTime.Minutes + " : "
                  + ChallengeTime.Seconds;
        NextChallengeTimeLabel.text = "Next Challenge in\nTime : [f3da0e]" +
                                      TimeLeft
                                      + "[-]";
    }

    void OnEnable()
    {
        if (PlayerPrefs.GetString("setting_sound").Equals("off"))
        {
            SoundBg.spriteName = "sound_off";
            StopSound();
        }

        else
        {
            SoundBg.spriteName = "sound";
            StartSound();
        }

        // The stored mission index is zero-based, so a stored 0 shows "- 1".
        MissionNoLabel.text = "- " + (PlayerPrefs.GetInt("MissionJum") + 1);

        // A flag of 1 marks the sub-mission done, which shows a filled box with no number; any
        // other value shows an empty box with the sub-mission's number.
        if (PlayerPrefs.GetInt("FirstSubMission") == 1)
        {
            FirstSubmissionGamePauseSprite.spriteName = "number-box";
            FirstSubMissionGamePauseNoLabel.text = string.Empty;
        }
        else
        {
            FirstSubmissionGamePauseSprite.spriteName = "number-box--empty";
            FirstSubMissionGamePauseNoLabel.text = "1";
        }

        if (PlayerPrefs.GetInt("SecSubMission") == 1)
        {
            SecondSubmissionGamePauseSprite.spriteName = "number-box";
            SecondSubMissionGamePauseNoLabel.text = string.Empty;
        }
        else
        {
            SecondSubmissionGamePauseSprite.spriteName = "number-box--empty";
            SecondSubMissionGamePauseNoLabel.text = "2";
        }

        if (PlayerPrefs.GetInt("ThirdSubMission") == 1)
        {
            ThirdSubmissionGamePauseSprite.spriteName = "number-box";
            ThirdSubMissionGamePauseNoLabel.text = string.Empty;
        }
        else
        {
            ThirdSubmissionGamePauseSprite.spriteName = "number-box--empty";
            ThirdSubMissionGamePauseNoLabel.text = "3";
        }
        try
        {
            // The first DailyIndexVal characters count as done and are coloured. For "Collect 50"
            // with an index of 3, "Col" is highlighted and "lect 50" stays plain. An index equal
            // to the length colours the whole text. A negative or oversized index makes Remove
            // throw, which the empty catch swallows, leaving the label unchanged.
            if (PlayerPrefs.GetInt("DailyIndexVal") != PlayerPrefs.GetString("ChalangeString").Length)
            {
                string first = "[f3da0e]" + PlayerPrefs.GetString("ChalangeString").Remove(PlayerPrefs.GetInt("DailyIndexVal")) + "[-]";
                string last = PlayerPrefs.GetString("ChalangeString").Substring(PlayerPrefs.GetInt("DailyIndexVal"));
                DailyChallengeMissionLabel.text = first + last;
            }
            else if (PlayerPrefs.GetInt("DailyIndexVal")
                     == PlayerPrefs.GetString("ChalangeString").Length)
            {
                DailyChallengeMissionLabel.text = "[f3da0e]" +
                                                  PlayerPrefs.GetString("ChalangeString") +
                                                  "[-]";
            }
        } catch (Exception)
        {
        }
    }

    /// <summary>
    /// Decides from the current sprite name rather than the stored setting, and writes the setting
    /// so the next OnEnable restores the same state.
    /// </summary>
    void SoundButton()
    {
        if (SoundBg.spriteName == "sound")
        {
            PlayerPrefs.SetString("setting_sound", "off");
            SoundBg.spriteName = "sound_off";
            StopSound();
        }
        else
        {
            PlayerPrefs.SetString("setting_sound", "on");
            SoundBg.spriteName = "sound";
            StartSound();
        }

        timer = timeVal;
        startTimer = true;

    }

    /// <summary>
    /// Unmutes each captured source and starts the main camera's audio.
    /// </summary>
    void StartSound()
    {
        foreach (AudioSource _audio in audioSources)
        {
            _audio.mute = false;
        }
        maincameraaudioref.Play();
    }

    void StopSound()
    {
        foreach (AudioSource _audio in audioSources)
        {
            _audio.mute = true;
        }
        maincameraaudioref.Stop();
    }

    /// <summary>
    /// Cancels any Invoke calls still pending on this component when the pause screen is hidden.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke();
    }
}

/*
 * Drives the main menu through the stubbed host with xUnit and checks what a player would see:
 * which objects are active, what PlayerPrefs hold, and the lines the stubs wrote to the captured
 * console. Host, PlayerPrefs, the Android answers and Console output are process-wide statics,
 * which is why the assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests
{
    StringWriter screen;

    /// <summary>
    /// A fresh start: nothing left of an earlier test, the host set to answer for the channel, and
    /// the scene loaded.
    /// </summary>
    void Load(string channel = null)
    {
        // Passing true also destroys objects kept with DontDestroyOnLoad, so nothing a previous
        // test kept carries over.
        Host.Unload(true);
        PlayerPrefs.DeleteAll();
        AndroidJavaObject.channel = channel;
        AndroidJavaObject.privacyUrl = "https://example.com/privacy";
        AndroidJavaObject.ageText = "16+";
        Console.SetOut(screen = new StringWriter());
        MainMenuScene.Load();
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so clicking a button whose object is off, or a name
    /// that does not exist, throws NullReferenceException instead of doing nothing.
    /// </summary>
    static void Click(string name) => GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
    static bool Active(string name) => Host.Named(name).activeSelf;

    [Fact]
    public void MenuStartPlaysMusicResetsMissionAndSeedsRateUsOnce()
    {
        Load();
        Assert.True(SoundManager.instance.mainMenuMusic.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("RateUsNew"));
        PlayerPrefs.SetInt("missionClicked", 2);
        PlayerPrefs.SetInt("RateUsNew", 1);
        // Reload without clearing preferences. missionClicked is expected back at 1 from 2, while
        // RateUsNew keeps 1, so RateUsNew is expected to be written only when the key is missing.
        MainMenuScene.Load();
        Assert.Equal(1, PlayerPrefs.GetInt("missionClicked"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateUsNew"));
    }

    [Fact]
    public void PlayOpensLevelSelectionAndSwapsMusic()
    {
        Load();
        Click("Play");
        Assert.True(Active("LevelSelection1"));
        Assert.False(Active("MainMenu"));
        Assert.False(Active("DummyEnvironment"));
        Assert.False(SoundManager.instance.mainMenuMusic.isPlaying);
        Assert.True(SoundManager.instance.selectionScreenMusic.isPlaying);
        Assert.Contains("Android BtnClick(GameStart)", screen.ToString());
        // Splitting on the phrase gives one more piece than it has occurrences, so 2 pieces means
        // the click sound played exactly once.
        Assert.Equal(2, screen.ToString().Split("ButtonClickSound plays").Length);
    }

    [Fact]
    public void MissionsStoreTheirNumberAndOpenTheirLevels()
    {
        Load();
        Click("Mission2");
        Assert.Equal(2, PlayerPrefs.GetInt("missionClicked"));
        Assert.True(Active("LevelSelection2"));
        Assert.False(Active("LevelSelection1"));
        MainMenuScene.Load();
        Click("Mission1");
        Assert.Equal(1, PlayerPrefs.GetInt("missionClicked"));
        Assert.True(Active("LevelSelection1"));
    }

    [Fact]
    public void DialoguesOpenAndSettingsAndQuitReachTheHost()
    {
        Load();
        Click("AboutUs");
        Assert.True(Active("AboutUsDialogue"));
        Assert.False(Active("SettingsDialogue"));
        Click("Settings");
        Assert.True(Active("SettingsDialogue"));
        Assert.Contains("Android BtnClick(Setting)", screen.ToString());
        Click("Quit");
        Assert.Contains("Android BtnClick(GameQuit)", screen.ToString());
    }

    [Fact]
    public void DeleteKeyWipesPreferences()
    {
        Load();
        Assert.True(PlayerPrefs.HasKey("RateUsNew"));
        // Runs one 1/30 s frame with Delete held, the only frame in which
        // GetKeyDown(KeyCode.Delete) returns true.
        Host.Press(KeyCode.Delete);
        Assert.False(PlayerPrefs.HasKey("RateUsNew"));
        Assert.False(PlayerPrefs.HasKey("missionClicked"));
    }

    [Fact]
    public void IntroRunsItsStepsOnTime()
    {
        Load();
        // Load already ran one 1/30 s frame, so the clock stands near 6.93 s after this frame and
        // 7.03 s after the next, and the first intro step is expected between them. Later checks
        // work the same way: 8.53 s, then 14.43 s against 14.53 s, then 17.53 s.
        Host.Frame(6.9f);
        Assert.True(Active("GroundCar"));
        Host.Frame(0.1f);
        Assert.False(Active("GroundCar"));
        Assert.False(Active("GroundCam"));
        Assert.True(Active("Converter"));
        Host.Frame(1.5f);
        Assert.False(Active("Converter"));
        Assert.True(Active("FlyingCar"));
        Assert.True(Active("FlyingCarCam"));
        Host.Frame(5.9f);
        Assert.False(Active("EnemySpawner"));
        Host.Frame(0.1f);
        Assert.True(Active("EnemySpawner"));
        Vector3 angles = Host.Named("FlyingCar").transform.eulerAngles;
        // The scene tilted FlyingCar to Euler(10, 30, 20), and z is expected to read 0 now. The
        // 0.01 tolerance absorbs float error after eulerAngles rounds to 0.001.
        Assert.Equal(10, angles.x, 0.01);
        Assert.Equal(30, angles.y, 0.01);
        Assert.Equal(0, angles.z, 0.01);
        Host.Frame(3f);
        Assert.False(Active("EnemySpawner"));
    }

    [Fact]
    public void AutoRotateTurnsAQuarterTurnASecond()
    {
        Load();
        Transform turning = Host.Named("AutoRotate").transform;
        float before = turning.eulerAngles.y;
        // A single 1 s frame sets deltaTime to 1, so a (0, 90, 0) per-second rotation applied once
        // in Update adds 90 to y.
        Host.Frame(1f);
        Assert.Equal(before + 90, turning.eulerAngles.y, 0.01);
    }

    [Fact]
    public void HostBridgeKeepsTheFirstAdManderAndUnsubscribesTheOldChannels()
    {
        Load("hw");
        Assert.Contains("Android GetName(AdMander)", screen.ToString());
        AdMander first = AdMander.Instance;
        GameObject oldMoreGames = Host.Named("MoreGames");
        // Only the channel answer changes before the reload. The same AdMander is expected to
        // survive it, the new MoreGames button to be active for oppo, and the old one, held by
        // reference, to be off.
        AndroidJavaObject.channel = "oppo";
        MainMenuScene.Load();
        Assert.Same(first, AdMander.Instance);
        Assert.True(Active("MoreGames"));
        Assert.False(oldMoreGames.activeSelf);
        GameObject.Destroy(first.gameObject);
        Assert.Null(Host.Named("AdMander"));
    }

    [Theory]
    [InlineData("vivo", false, true, true, true)]
    [InlineData("oppo", true, true, true, false)]
    [InlineData("hw", false, false, false, false)]
    [InlineData("mi", false, false, false, false)]
    public void ChannelShowsItsButtons(string channel, bool moreGames, bool privacy, bool contact, bool age)
    {
        Load(channel);
        // The flags come in the order MoreGames, Privacy, Contact, AgeButton: oppo expects all but
        // the age button, vivo expects all but MoreGames, and hw and mi expect none.
        Assert.Equal(new[] { moreGames, privacy, contact, age }, new[] { Active("MoreGames"), Active("Privacy"), Active("Contact"), Active("AgeButton") });
    }

    [Fact]
    public void AgeNoticeOpensOnceARunAndOnTheAgeButton()
    {
        Load("vivo");
        Assert.True(Active("AgePanel"));
        Assert.Contains("AgeText text: 16+", screen.ToString());
        Click("AgeClose");
        Assert.False(Active("AgePanel"));
        MainMenuScene.Load();
        Assert.False(Active("AgePanel"));
        screen.GetStringBuilder().Clear();
        Click("AgeButton");
        Assert.True(Active("AgePanel"));
        Assert.Contains("AgeText text: 16+", screen.ToString());
    }

    [Fact]
    public void PrivacyOpensTheHostsUrl()
    {
        Load("oppo");
        Click("Privacy");
        Assert.Contains("OpenURL https://example.com/privacy", screen.ToString());
    }

    [Fact]
    public void MoreGamesAndContactReachTheHost()
    {
        Load("oppo");
        Click("MoreGames");
        Click("Contact");
        Assert.Contains("Android BtnClick(MoreGame)", screen.ToString());
        Assert.Contains("Android BtnClick(CCTS)", screen.ToString());
    }

    [Fact]
    public void RewardedVideoCallsTheTargetsMethod()
    {
        Load("hw");
        GameObject menu = Host.Named("MainMenu");
        // The arguments run method, component class, target object, optional parameter, matching
        // the example's reward command, which passes its words 3, 2, 1 and 4.
        AdMander.Instance.ShowReward("AboutUsClicked", "MainMenuHandler", menu);
        Assert.True(Active("AboutUsDialogue"));
        AdMander.Instance.ShowReward("SetAgeText", "Channels", Host.Named("Channels"), "2,5");
        Assert.Contains("AgeText text: 2,5", screen.ToString());
        // Channels is not a component of MainMenu, so this call is expected to log the missing
        // target with the menu's instance ID and open nothing.
        AdMander.Instance.ShowReward("SettingsClicked", "Channels", menu);
        Assert.Contains("Cant find GameObject with instanceID: " + menu.GetInstanceID(), screen.ToString());
        Assert.False(Active("SettingsDialogue"));
    }
}

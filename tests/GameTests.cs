/*
 * Runs the game through Program and checks what its scripts do. xUnit builds a new GameTests for
 * each test, so the constructor runs before every one. It resets saved values and ad readiness,
 * routes console output (Debug.Log included) into log, and opens the splash. Tests then drive the
 * game with Program.Play or call scripts directly, and read scene names, singletons, saved values
 * and the captured log.
 */
using System;
using System.IO;
using System.Linq;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state (singletons, PlayerPrefs, the scene).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The log line that an interstitial writes when shown; AdsShown uses it to tell an
    /// interstitial from a Unity Ads video.
    /// </summary>
    private const string InterstitialShown = "Interstitial YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID shown";
    /// <summary>
    /// Holds all output since the last clear. Tests clear its builder before a step, so only that
    /// step's lines are checked.
    /// </summary>
    private readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // Cleared before the splash opens, so its Start reads the default saved values.
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        // Redirected before the splash opens, so the lines that the ad setup logs at start are
        // captured for the AdManager test.
        Console.SetOut(log);
        Program.Open("SplashScreen");
    }

    private static string ActiveScene()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void Config_SavedLevelOnlyRises_AndSoundIsOnUntilSavedOff()
    {
        Assert.Equal(1, Config.getLevel());
        // The saved level starts at 1, and a lower setLevel leaves the higher value: setting 5 and
        // then 3 keeps 5.
        Config.setLevel(5);
        Config.setLevel(3);
        Assert.Equal(5, Config.getLevel());
        Assert.True(Config.getSound());
        Config.setSound(0);
        Assert.False(Config.getSound());
    }

    [Fact]
    public void SplashScreen_InvertsToggle_SwitchesSound_AndStartsGame()
    {
        // The toggle reads the inverse of the saved sound. It is off while sound is on by default,
        // and on after sound is saved off and the splash reopened.
        Assert.False(SplashScreen.Instance.btnSound.isOn);
        Config.setSound(0);
        Program.Open("SplashScreen");
        Assert.True(SplashScreen.Instance.btnSound.isOn);

        // The first sound touch turns the toggle off and sound on, so music plays. The second
        // touch turns the toggle back on and saves 0.
        Program.Play("sound");
        Assert.True(Config.getSound());
        Assert.True(SoundManager.Instance.MusicOn && SoundManager.Instance.SfxOn);
        Assert.Contains("Background music playing", log.ToString());

        log.GetStringBuilder().Clear();
        Program.Play("sound");
        Assert.Equal(0, PlayerPrefs.GetInt(Config.SOUND, -1));
        Assert.False(SoundManager.Instance.MusicOn || SoundManager.Instance.SfxOn);
        Assert.Contains("Background music stopped", log.ToString());

        Program.Play("start");
        Assert.Equal("LevelScreen", ActiveScene());
    }

    [Fact]
    public void LevelScreen_OpensSavedLevelsOnly_AndLoadsLevelsAndMenu()
    {
        Config.setLevel(3);
        Program.Open("LevelScreen");
        var buttons = LevelScreen.Instance.listLevel;
        // With level 3 saved, only buttons 0 to 2, which are levels 1 to 3, are open.
        Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, 25).Where(i => buttons[i].interactable));

        // Level 4 is locked, so the touch only prints a message and the scene stays.
        Program.Play("level 4");
        Assert.Equal("LevelScreen", ActiveScene());
        // Called directly, TouchLevel skips Program's lock check and loads scene "7".
        LevelScreen.Instance.TouchLevel(7);
        Assert.Equal("7", ActiveScene());

        Program.Open("LevelScreen");
        Program.Play("menu");
        Assert.Equal("SplashScreen", ActiveScene());
    }

    [Fact]
    public void GameScreen_WinUnlocksNextLevel_ShowsGrownPopup_AndStopsAfterLevel25()
    {
        Config.setLevel(3);
        Program.Open("3");
        Assert.Equal("Level: 3", GameScreen.Instance.txtLevel.text);
        Assert.Contains("Interstitial YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID loaded", log.ToString());

        // Finishing the saved level raises it to 4 and shows the win popup. The popup has already
        // reached 1 by 1 because tweens end at once.
        Program.Play("finish");
        Assert.Equal(4, Config.getLevel());
        Transform popup = GameScreen.Instance.winPopup.transform;
        Assert.True(GameScreen.Instance.winPopup.activeSelf);
        Assert.Equal((1f, 1f), (popup.localScale.x, popup.localScale.y));
        Program.Play("next");
        Assert.Equal("4", ActiveScene());

        Program.Open("25");
        // At level 25, next loads nothing: the scene stays and its GameScreen is not destroyed.
        Program.Play("next");
        Assert.Equal("25", ActiveScene());
        Assert.True(GameScreen.Instance != null);
    }

    [Fact]
    public void GameScreen_LoseShowsPopup_ReplayReloadsLevel_AndMenuLoadsLevelScreen()
    {
        Program.Open("3");
        Program.Play("die");
        GameScreen lost = GameScreen.Instance;
        Assert.True(lost.losePopup.activeSelf);
        Assert.False(lost.winPopup.activeSelf);

        // Replay reloads the same scene. The old GameScreen compares equal to null once destroyed,
        // and the rebuilt one starts with its lose popup hidden.
        Program.Play("replay");
        Assert.Equal("3", ActiveScene());
        Assert.True(lost == null);
        Assert.False(GameScreen.Instance.losePopup.activeSelf);

        Program.Play("menu");
        Assert.Equal("LevelScreen", ActiveScene());
    }

    [Fact]
    public void AdManager_StartReachesAndroidClient_AndLoadsTopSmartBanner()
    {
        // Both lines come from the splash that the constructor opened.
        Assert.Contains("com.google.android.gms.ads.MobileAds.initialize(com.unity3d.player.UnityPlayer.currentActivity, YOUR_ANDROID_APP_ID)", log.ToString());
        Assert.Contains("Banner YOUR_ANDROID_BANNER_AD_UNIT_ID loaded: SmartBanner at Top", log.ToString());
    }

    /// <summary>
    /// What each of four calls showed, with a freshly loaded interstitial before each.
    /// </summary>
    private string[] AdsShown(Action show)
    {
        return Enumerable.Range(0, 4).Select(i =>
        {
            // Showing an interstitial unloads it, so one is loaded before each call. The log is
            // cleared after the load, so the load line is not counted.
            AdManager.Instance.requestFullAdmob();
            log.GetStringBuilder().Clear();
            show();
            string shown = log.ToString();
            return shown.Contains(InterstitialShown) ? "interstitial" : shown.Contains("Unity Ads video shown") ? "unity" : "";
        }).ToArray();
    }

    [Fact]
    public void AdManager_RotatesInterstitialAndUnityAds_AndFallsBackWhenUnityAdsNotReady()
    {
        // Win shows an ad on every second call, first an interstitial and then Unity Ads. Lose
        // follows the same spacing but starts with Unity Ads, and pause shows an ad on the first
        // and third calls.
        Assert.Equal(new[] { "", "interstitial", "", "unity" }, AdsShown(() => AdManager.Instance.showAdWin()));
        Assert.Equal(new[] { "", "unity", "", "interstitial" }, AdsShown(() => AdManager.Instance.showAdLose()));
        Assert.Equal(new[] { "interstitial", "", "unity", "" }, AdsShown(() => AdManager.Instance.showAdPause()));

        Program.Open("SplashScreen");
        Advertisement.ready = false;
        // With Unity Ads not ready, the slot for Unity Ads shows an interstitial instead.
        Assert.Equal(new[] { "", "interstitial", "", "interstitial" }, AdsShown(() => AdManager.Instance.showAdWin()));

        log.GetStringBuilder().Clear();
        // The last interstitial was shown and not reloaded, so none is loaded now.
        AdManager.Instance.showFullAdmob();
        Assert.Equal("Interstitial is not ready yet", log.ToString().Trim());
    }

    [Fact]
    public void Shadow_MirrorsPlayer_KeepsOneStateFlag_AndGoesWithPlayer()
    {
        Program.Open("3");
        Program.Play("move 4 2 left");
        ShadowPlayer shadow = ShadowPlayer.Instance;
        Vector3 position = shadow.transform.position;
        // Moving the player to 4, 2 puts the shadow at x 4, y -2 and z 600, facing left like the
        // player.
        Assert.Equal((4f, -2f, 600f), (position.x, position.y, position.z));
        Assert.True(shadow.GetComponent<SpriteRenderer>().flipX);

        Animator animator = shadow.GetComponent<Animator>();
        // Every change from one state to another.
        foreach (string state in new[] { "Idle", "Walking", "Idle", "Jumping", "Walking", "Jumping", "Idle" })
        {
            Program.Play("state " + state);
            // After each change, exactly one of the three flags is set: the new state's.
            Assert.Equal(new[] { state }, new[] { "Idle", "Walking", "Jumping" }.Where(animator.GetBool));
        }

        Program.Play("die");
        // When the player dies, the shadow goes too.
        Assert.True(ShadowPlayer.Instance == null);
    }

    [Fact]
    public void Effect_RemovesItsObject_AndOnlyFirstDontDestroyObjectOutlivesLoad()
    {
        Program.Open("3");
        Program.Play("effect");
        // The effect destroys its own object and nothing else, so the level's GameScreen stays.
        Assert.True(Program.effect == null);
        Assert.True(GameScreen.Instance != null);

        ObjectDontDestroy first = ObjectDontDestroy.Instance;
        // Made outside Program, so it is not in Program's list, but it is still registered with
        // the scene manager.
        ObjectDontDestroy copy = new GameObject("Music").AddComponent<ObjectDontDestroy>();
        SceneManager.LoadScene("LevelScreen");
        // A load keeps only the first ObjectDontDestroy: the later copy is destroyed, and Instance
        // still refers to the first.
        Assert.True(first != null && ObjectDontDestroy.Instance == first);
        Assert.True(copy == null);
    }
}

/*
 * Runs the title screen: Awake keeps the newest instance as the singleton, Start sets the sound
 * toggle from the stored setting, and the handlers either save the sound setting and switch music
 * and effects together, or load the level scene asynchronously.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
    private static SplashScreen instance;
    public Toggle btnSound;

    public static SplashScreen Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        if (instance != null)
        {
            // The earlier instance's whole object is destroyed, so the latest one loaded becomes
            // the singleton.
            Destroy(instance.gameObject);
        }
        instance = this;
    }

    private void Start()
    {
        initSound();
    }

    private void Update()
    {
    }

    public void TouchStartGame()
    {
        SceneManager.LoadSceneAsync("LevelScreen");
    }
    public void TouchSound()
    {
        if (this.btnSound.isOn)
        {
            // A checked toggle means muted; 0 is stored for off and 1 for on.
            Config.setSound(0);
            MoreMountains.CorgiEngine.SoundManager.Instance.MusicOn = false;
            MoreMountains.CorgiEngine.SoundManager.Instance.SfxOn = false;
            MoreMountains.CorgiEngine.SoundManager.Instance.StopBackgroundMusic();
        }
        else
        {
            Config.setSound(1);
            MoreMountains.CorgiEngine.SoundManager.Instance.MusicOn = true;
            MoreMountains.CorgiEngine.SoundManager.Instance.SfxOn = true;
            MoreMountains.CorgiEngine.SoundManager.Instance.PlayBackgroundMusic();
        }
    }
    public void initSound()
    {
        // The toggle is inverted to match TouchSound: enabled sound leaves it unchecked.
        if (Config.getSound())
        {
            this.btnSound.isOn = false;
        }
        else
        {
            this.btnSound.isOn = true;
        }
    }

}

/*
 * Controls a single level scene. On start it shows the level number and has AdManager load an
 * interstitial. A win unlocks the next level, counts toward win ads and opens the win popup. A
 * loss counts toward lose ads and opens the lose popup. Scenes are named by level number.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameScreen : MonoBehaviour {
    private static GameScreen instance;

    public GameObject winPopup;
    public GameObject losePopup;
    public Text txtLevel;
    /// <summary>
    /// Set per scene; it names the scene to replay, and level + 1 is both the next scene and the
    /// level unlocked.
    /// </summary>
    public int level=1;
	// Use this for initialization
	void Awake () {
		// A newer instance replaces the older one and destroys the older one's GameObject.
		if(instance!=null)
        {
            Destroy(instance.gameObject);
        }
        instance = this;
	
	}

    public static GameScreen Instance
    {
        get { return instance; }
    }
    // Use this for initialization
    void Start()
    {
        txtLevel.text = "Level: " + level;
        AdManager.Instance.requestFullAdmob();
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    public void TouchMenu()
    {
        SceneManager.LoadSceneAsync("LevelScreen");
    }
    public void setWin()
    {
        Config.countWin++;
        Config.setLevel(level+1);
        AdManager.Instance.showAdWin();
        winPopup.SetActive(true);
    }
    public void TouchWinNextLevel()
    {
        // From level 25 on, the button loads nothing.
        if (level < 25)
        {
            SceneManager.LoadSceneAsync("" + (level + 1));
        }
    }

    public void setLose()
    {
        Config.countLose++;
        AdManager.Instance.showAdLose();
        losePopup.SetActive(true);
    }
    public void TouchLoseReplay()
    {
        SceneManager.LoadSceneAsync("" + level);
    }
}

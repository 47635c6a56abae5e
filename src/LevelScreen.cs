/*
 * On start, the level-select screen enables the first N buttons in listLevel, where N is the
 * unlocked level from Config. Tapping a button loads that level's scene by its number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelScreen : MonoBehaviour {

    #region Singleton
    private static LevelScreen instance;
    public static LevelScreen Instance
    {
        get { return instance; }
    }
    #endregion
    public List<Button> listLevel = new List<Button>();

	// Use this for initialization
	void Awake () {
        if (instance != null)
        {
            Destroy(instance.gameObject);
        }

        instance = this;
    }
	void Start () {
        InitListLevel();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void TouchMenu()
    {
        SceneManager.LoadScene("SplashScreen");
    }

    public void TouchLevel(int indexLevel)
    {
        // Scene names are level numbers, so 7 loads scene "7".
        SceneManager.LoadSceneAsync("" + indexLevel);
    }

    public void InitListLevel()
    {
        for (int i = 0; i < listLevel.Count; i++)
        {
            // i is zero-based, so with getLevel() = 3, buttons 0–2 are enabled and button 3 onward
            // are disabled.
            if (i < Config.getLevel())
            {
                listLevel[i].interactable = true;
            }
            else
            {
                listLevel[i].interactable = false;
            }
        }
    }
}

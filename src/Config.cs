/*
 * Static helpers keep the sound setting and the highest unlocked level in PlayerPrefs; unset
 * values read as sound on and level 1.
 */
using UnityEngine;

public class Config : MonoBehaviour {

    public static int countWin = 0;
    public static int countLose = 0;
    public const string SOUND="sound";
    public const string LEVEL="level";

    public static void setSound(int _isOn)
    {
        PlayerPrefs.SetInt(SOUND, _isOn);
    }

    public static bool getSound()
    {
        // Only a stored 1 counts as on.
        if (PlayerPrefs.GetInt(SOUND, 1) == 1)
        {
            return true;
        }
        return false;
    }

    public static void setLevel(int level)
    {
        // Progress only rises: with 5 stored, setLevel(3) keeps 5.
        if (getLevel() < level)
        {
            PlayerPrefs.SetInt(LEVEL, level);
        }
       
    }

    public static int getLevel()
    {
        return PlayerPrefs.GetInt(LEVEL, 1);
    }
}

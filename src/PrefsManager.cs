/*
 * Keeps the player's saved name, coins, best scores, level and graphics setting, reading them from
 * PlayerPrefs once in Awake into private fields that the getters return. The setters and the save
 * methods work separately. setName writes to storage at once, but setCoin only changes the field
 * until saveCoin runs. saveScore, saveScoreDistant and saveLevel write straight to storage and
 * leave the fields alone, so the getters keep returning the values loaded in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefsManager : MonoBehaviour
{
    [Header("Prefs Setting")]

    int coins;
    int level;
    int bestScore;
    int bestScoreDistant;
    string playerName;

    [Header("List of Prefs")]
    public List<Prefs> prefs;

    void Awake()
    {
        playerName = PlayerPrefs.GetString("PlayerName");
        coins = PlayerPrefs.GetInt("Coins");
        bestScore = PlayerPrefs.GetInt("BestScore");
        bestScoreDistant = PlayerPrefs.GetInt("BestScoreDistant");
        level = PlayerPrefs.GetInt("Level");

        //-------------------------------
        //Declare all preference value here.
        //-------------------------------
        prefs.Add(new Prefs("PlayerName", playerName));
        prefs.Add(new Prefs("Coins", coins.ToString()));
        prefs.Add(new Prefs("BestScore", bestScore.ToString()));
        prefs.Add(new Prefs("BestScoreDistant", bestScoreDistant.ToString()));
        prefs.Add(new Prefs("Level", level.ToString()));
        prefs.Add(new Prefs("SaveBattery", PlayerPrefs.GetInt("SaveBattery").ToString()));
    }
    
    public void setName(string _value)
    {
        playerName = _value;
        saveName();
    }



    public string getName()
    {
        return playerName;
    }

    public void setCoin(int _value)
    {
        coins = _value;
    }

    public int getCoin()
    {
        return coins;
    }

    public int getLevel()
    {
        return level;
    }

    public int getBestScore()
    {
        return bestScore;
    }

    public int getBestScoreDistant()
    {
        return bestScoreDistant;
    }

    /// <summary>
    /// Switches the stored quality between 0 and 1; any other stored value is left unchanged.
    /// </summary>
    public void setQuality()
    {
        int setting = PlayerPrefs.GetInt("GraphicQuality");
        if (setting == 1)
        {
            PlayerPrefs.SetInt("GraphicQuality", 0);
        }
        else if (setting == 0)
        {
            PlayerPrefs.SetInt("GraphicQuality", 1);
        }
    }

    public int getQuality()
    {
        return PlayerPrefs.GetInt("GraphicQuality");
    }
    

    public void saveName()
    {
        PlayerPrefs.SetString("PlayerName", playerName);
    }

    /// <summary>
    /// Persists whatever setCoin last set, so coin changes are lost unless this is called.
    /// </summary>
    public void saveCoin()
    {
        PlayerPrefs.SetInt("Coins", coins);
    }

    public void saveScore(int _score)
    {
        PlayerPrefs.SetInt("BestScore", _score);
    }

    public void saveScoreDistant(int _distant)
    {
        PlayerPrefs.SetInt("BestScoreDistant", _distant);
    }
    
    public void saveLevel(int _level)
    {
        PlayerPrefs.SetInt("Level", _level);
    }
}

/// <summary>
/// Name and value pair used only as a string snapshot in PrefsManager's list.
/// </summary>
[System.Serializable]
public class Prefs
{
    public string name;
    public string value;

    public Prefs(string _name, string _value)
    {
        name = _name;
        value = _value;
    }
}

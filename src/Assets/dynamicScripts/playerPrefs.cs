/*
 * Loads the saved score, trophy, four percentages and last coin time into globalVariablesOb's
 * static fields on Awake. Each change is written back through UnityEngine.PlayerPrefs and saved
 * right after the write. Static methods read or write keys directly, without the cache: music on
 * or off, the two games' best records, and food counts stored under "food_" plus each food's name.
 * The class name differs from Unity's only by case, hence the full UnityEngine qualification.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class playerPrefs : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Missing keys read as 0, so a first run starts from zero everywhere.
    /// </summary>
    public virtual void Awake()
    {
        globalVariablesOb._score = UnityEngine.PlayerPrefs.GetInt("score", 0);
        globalVariablesOb._trophy = UnityEngine.PlayerPrefs.GetFloat("trophy", 0);
        globalVariablesOb._play_percent = UnityEngine.PlayerPrefs.GetFloat("play_percent", 0);
        globalVariablesOb._pray_percent = UnityEngine.PlayerPrefs.GetFloat("pray_percent", 0);
        globalVariablesOb._sleep_percent = UnityEngine.PlayerPrefs.GetFloat("sleep_percent", 0);
        globalVariablesOb._eat_percent = UnityEngine.PlayerPrefs.GetFloat("eat_percent", 0);
        globalVariablesOb._last_through_coin = UnityEngine.PlayerPrefs.GetInt("last_through_coin", 0);
    }

    public static bool isWithMusic()
    {
        // A missing key gives 1, so music is on until switched off.
        return UnityEngine.PlayerPrefs.GetInt("music", 1) == 1;
    }

    public virtual void switchMusic()
    {
        UnityEngine.PlayerPrefs.SetInt("music", isWithMusic() ? 0 : 1);
        UnityEngine.PlayerPrefs.Save();
    }

    public static int getBalloonsGameBestRecord()
    {
        return UnityEngine.PlayerPrefs.GetInt("balloons_best_record", 0);
    }

    public static void updateBalloonsGameBestRecord(int score)
    {
        // Stores the score as given, even if it is lower than the saved record.
        UnityEngine.PlayerPrefs.SetInt("balloons_best_record", score);
        UnityEngine.PlayerPrefs.Save();
    }

    public static int getMathGameBestRecord()
    {
        return UnityEngine.PlayerPrefs.GetInt("math_best_record", 0);
    }

    public static void updateMathGameBestRecord(int score)
    {
        UnityEngine.PlayerPrefs.SetInt("math_best_record", score);
        UnityEngine.PlayerPrefs.Save();
    }

    public virtual void increasePlayPercent(float value)
    {
        // Capped at 100: 95 plus 10 stores 100.
        globalVariablesOb._play_percent = UnityEngine.Mathf.Min(globalVariablesOb._play_percent + value, 100);
        UnityEngine.PlayerPrefs.SetFloat("play_percent", globalVariablesOb._play_percent);
        UnityEngine.PlayerPrefs.Save();
    }

    public virtual void updateScore(int points)
    {
        // No floor: consumeScore(10) on a score of 5 stores -5.
        globalVariablesOb._score += points;
        UnityEngine.PlayerPrefs.SetInt("score", globalVariablesOb._score);
        UnityEngine.PlayerPrefs.Save();
    }

    public virtual void consumeScore(int points)
    {
        updateScore(-points);
    }

    public virtual void updateTrophy(float value)
    {
        globalVariablesOb._trophy += value;
        UnityEngine.PlayerPrefs.SetFloat("trophy", globalVariablesOb._trophy);
        UnityEngine.PlayerPrefs.Save();
    }

    public virtual void updateLastThroughCoin()
    {
        globalVariablesOb._last_through_coin = globalVariablesOb.getTimestamp();
        UnityEngine.PlayerPrefs.SetInt("last_through_coin", globalVariablesOb._last_through_coin);
        UnityEngine.PlayerPrefs.Save();
    }

    public virtual string getCurrentCloth()
    {
        return UnityEngine.PlayerPrefs.GetString("current_cloth", "thobe");
    }

    public static Hashtable getMyFood()
    {
        Hashtable foods = new Hashtable();
        // Only the catalogue's foods are read, and only counts above 0 are kept: food_apple=2
        // gives foods["apple"] = 2.
        foreach (food item in goodsManager.foodsCatalogue)
        {
            int count = UnityEngine.PlayerPrefs.GetInt("food_" + item.name, 0);
            if (count > 0)
                foods[item.name] = count;
        }
        return foods;
    }

    public static void buyFoodItem(string name)
    {
        UnityEngine.PlayerPrefs.SetInt("food_" + name, UnityEngine.PlayerPrefs.GetInt("food_" + name, 0) + 1);
        UnityEngine.PlayerPrefs.Save();
    }

    public static void eatFoodItem(string name)
    {
        // No floor here either: eating from 0 stores -1, which getMyFood then leaves out.
        UnityEngine.PlayerPrefs.SetInt("food_" + name, UnityEngine.PlayerPrefs.GetInt("food_" + name, 0) - 1);
        UnityEngine.PlayerPrefs.Save();
    }
}

using UnityEngine;

public class PlayerDataManager
{

    public static PlayerDataManager inter = new PlayerDataManager();

    public int gold
    {
        get { return PlayerPrefs.GetInt("Gold"); }
        set { PlayerPrefs.SetInt("Gold", value); }
    }

    // {level (zero-based), exp, exp needed for the next level}; each level needs 100 more exp.
    public int[] playerLevelData
    {
        get
        {
            int level = PlayerPrefs.GetInt("PlayerLevel");
            return new int[] { level, PlayerPrefs.GetInt("PlayerExp"), (level + 1) * 100 };
        }
    }
}

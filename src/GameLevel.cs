using System;
using UnityEngine;

public enum ShootingGameMode
{
    Levels,
    Battle
}

public enum ShootingGameGoalType
{
    Score,
    Kill
}

public enum KillOrgan
{
    Heart,
    Head
}

public class GameLevel : MonoBehaviour
{

    [Serializable]
    public class KillGoalData
    {
        public bool isFixedOrgan;
        public KillOrgan fixedOrgan;
    }

    // Zero-based, within its group.
    public int levelID;
    public string loadSceneName;
    public GameLevel unlockPremise;
    public bool isUnlock;
    public ShootingGameMode gameMode;
    public ShootingGameGoalType goalType;
    public KillGoalData killGoalData = new KillGoalData();
    // The scores for 1, 2 and 3 stars.
    public int[] starScores = new int[3];

    // The save is keyed by the level's name; where nothing is saved, the level's own setting stands.
    public void LoadData()
    {
        isUnlock = PlayerPrefs.GetInt(name + "_Unlock", isUnlock ? 1 : 0) == 1;
    }

    public int GetStarScore(int stars)
    {
        return starScores[stars - 1];
    }

    // The last level of a group gives itself.
    public GameLevel GetNextLevel()
    {
        GameLevelGroup group = gameObject.GetComponentInParent<GameLevelGroup>();
        return levelID + 1 < group.levelCount ? group.GetLevel(levelID + 1) : this;
    }
}

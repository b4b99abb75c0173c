/*
 * Holds a level scene's play state. Awake publishes the controller as instance and copies
 * gameLevelPrefab into gameLevel, so a later change to the static doesn't reach it. Counts start
 * at zero and gameStatus starts at Gaming.
 */
using System;
using UnityEngine;

public class GameController : MonoBehaviour
{

    public enum GameStatus
    {
        Gaming,
        GameOver
    }

    [Serializable]
    public class GamingData
    {
        public int starLevel;
        public int gameScore;
        public int curKillCout;
        public int maxKillCount;
        public int fireCount;
    }

    public static GameController instance;
    // Set before a level's scene loads; the scene's controller plays it.
    public static GameLevel gameLevelPrefab;

    public GameLevel gameLevel;
    public GamingData gamingData = new GamingData();
    public GameStatus gameStatus;

    void Awake()
    {
        instance = this;
        gameLevel = gameLevelPrefab;
    }
}

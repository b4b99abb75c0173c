/*
 * Tests the end-of-level screens. Play sets the first level's mode and goal and presses Play, and
 * each test then stages the gaming data, calls Show on the complete or lose UI, clicks its buttons
 * and checks UI objects, the controller and the captured console text.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : SceneTest
{
    static UI_LevelCompleteUI complete => UI_LevelCompleteUI.instance;

    static UI_LevelLoseUI lose => UI_LevelLoseUI.instance;

    /// <summary>
    /// These properties re-read the singletons on each access, so after a restart data follows the
    /// new GameController.
    /// </summary>
    static GameController.GamingData data => GameController.instance.gamingData;

    // Plays the first group's first level through the level select's Play button.
    static GameLevel Play(ShootingGameMode mode, ShootingGameGoalType goal)
    {
        OpenLevelScene();
        GameLevel level = Level(0, 0);
        // Mode and goal are written on the level object before Play is clicked, and the same
        // object is returned for identity checks.
        level.gameMode = mode;
        level.goalType = goal;
        GameScenes.Click(hunt.playButton);
        return level;
    }

    [Fact]
    public void CompletingAScoreLevelShowsItsStarsScoreAndSound()
    {
        Play(ShootingGameMode.Levels, ShootingGameGoalType.Score);
        Assert.False(complete.gameObject.activeSelf);
        data.starLevel = 3;
        data.gameScore = 1500;

        // The expected score text puts the staged 1500 before a slash and 2000.
        complete.Show();
        Assert.True(complete.gameLevelUI.activeSelf);
        Assert.False(complete.battleUI.activeSelf);
        Assert.Equal("Star3", complete.starLevelImage.sprite.name);
        Assert.Equal("1500/2000", complete.scoreText.text);
        Assert.True(complete.restartButton.gameObject.activeSelf);
        Assert.True(complete.nextButton.gameObject.activeSelf);
        Assert.Contains("Audio: Complete", output.ToString());

        // With starLevel 0, the star image is expected to keep the Star3 sprite from the previous
        // Show.
        data.starLevel = 0;
        complete.Show();
        Assert.Equal("Star3", complete.starLevelImage.sprite.name);
    }

    [Fact]
    public void CompletingAKillOrBattleLevelOffersNoNextLevel()
    {
        Play(ShootingGameMode.Levels, ShootingGameGoalType.Kill);
        data.curKillCout = 7;
        data.maxKillCount = 10;
        complete.Show();
        // A Kill goal shows the kill counter, here 7 of 10, and keeps Restart but hides Next.
        Assert.Equal("Kill:7/10", complete.scoreText.text);
        Assert.True(complete.restartButton.gameObject.activeSelf);
        Assert.False(complete.nextButton.gameObject.activeSelf);

        // Battle mode hides the level panel and both buttons and shows the battle complete UI
        // instead.
        Play(ShootingGameMode.Battle, ShootingGameGoalType.Score);
        complete.Show();
        Assert.False(complete.gameLevelUI.activeSelf);
        Assert.True(UI_Game_BattleCompleteUI.instance.gameObject.activeInHierarchy);
        Assert.False(complete.restartButton.gameObject.activeSelf);
        Assert.False(complete.nextButton.gameObject.activeSelf);
    }

    [Fact]
    public void CompleteButtonsRestartGoNextAndReturnToLevelSelect()
    {
        GameLevel level = Play(ShootingGameMode.Levels, ShootingGameGoalType.Score);
        GameController before = GameController.instance;
        complete.Show();
        GameScenes.Click(complete.restartButton);
        // Restart builds a new GameController but keeps the same level object.
        Assert.NotSame(before, GameController.instance);
        Assert.Same(level, GameController.instance.gameLevel);

        complete.Show();
        GameScenes.Click(complete.nextButton);
        // Next starts the level at index 1 of the same group, both as prefab and running level;
        // index 2 returns itself as its next level.
        GameLevel next = level.gameObject.GetComponentInParent<GameLevelGroup>().GetLevel(1);
        Assert.Same(next, GameController.gameLevelPrefab);
        Assert.Same(next, GameController.instance.gameLevel);
        GameLevel last = next.gameObject.GetComponentInParent<GameLevelGroup>().GetLevel(2);
        Assert.Same(last, last.GetNextLevel());

        complete.Show();
        GameScenes.Click(complete.mainButton);
        Assert.Equal("Level", sceneName);
        // Going back to level select logs an interstitial ad, which the base class marks ready.
        Assert.Contains("Ad: interstitial", output.ToString());
    }

    [Fact]
    public void WatchingAVideoOnLoseResumesTheLevelOnce()
    {
        Play(ShootingGameMode.Levels, ShootingGameGoalType.Score);
        ShootingPlayerController player = ShootingPlayerController.instance;
        Vector3 start = player.transform.position;
        // Moving and disabling the player and faking a lost state lets each part of the resume be
        // seen restored.
        player.transform.position = new Vector3(4f, 0f, 9f);
        player.enabled = false;
        data.fireCount = 5;
        GameController.instance.gameStatus = GameController.GameStatus.GameOver;
        UI_GameUI.instance.Hide();

        lose.Show();
        Assert.True(lose.watchVideoUI.activeSelf);
        Assert.False(lose.gameOverUI.activeSelf);
        Assert.Contains("Audio: Lose", output.ToString());

        GameScenes.Click(lose.watchVideoButton);
        // The video lowers fireCount from 5 to 3.
        Assert.Equal(3, data.fireCount);
        Assert.Equal(GameController.GameStatus.Gaming, GameController.instance.gameStatus);
        Assert.True(player.enabled);
        Assert.Equal(start, player.transform.position);
        Assert.True(UI_GameUI.instance.gameObject.activeSelf);
        Assert.False(lose.gameObject.activeSelf);

        // A second loss in the same level goes to game over, so the video is offered once.
        lose.Show();
        Assert.True(lose.gameOverUI.activeSelf);
        Assert.False(lose.watchVideoUI.activeSelf);
    }

    [Fact]
    public void LosingAKillLevelGoesStraightToGameOver()
    {
        // A Kill goal skips the video offer.
        Play(ShootingGameMode.Levels, ShootingGameGoalType.Kill);
        lose.Show();
        Assert.True(lose.gameOverUI.activeSelf);
        Assert.False(lose.watchVideoUI.activeSelf);

        GameScenes.Click(lose.mainButton);
        Assert.Equal("Level", sceneName);
    }
}

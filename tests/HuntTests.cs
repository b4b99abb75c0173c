/*
 * Drives the level-select scene by clicks and reads the Hunt screen's parts through hunt. The
 * tests cover which level is selected on opening, how a group click lists its levels, what a
 * locked level says, and that Play loads the chosen level's scene. Save flags are written before
 * OpenLevelScene, except where a test checks that a later save is read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntTests : SceneTest
{
    static void SaveGroup2Unlocked()
    {
        for (int j = 1; j <= 3; j++)
        {
            // The keys match GameLevel.LoadData's name + "_Unlock" for Level2_1 to Level2_3, so
            // three of group 2's five levels are unlocked.
            PlayerPrefs.SetInt("Level2_" + j + "_Unlock", 1);
        }
    }

    static Component LevelItem(int i) => hunt.levelRoot.GetChild(i);

    /// <summary>
    /// Counts the active children of levelRoot less one. With five level items and the ComingSoon
    /// label active, it gives 5.
    /// </summary>
    static int activeLevelItems => Enumerable.Range(0, hunt.levelRoot.childCount).Count(i => hunt.levelRoot.GetChild(i).gameObject.activeSelf) - 1;

    [Fact]
    public void OpeningSelectsTheLastUnlockedLevel()
    {
        SaveGroup2Unlocked();
        OpenLevelScene();

        Assert.Equal(5, activeLevelItems);
        Assert.True(hunt.unlockUI.activeSelf);
        Assert.False(hunt.lockUI.activeSelf);
        // Level2_3 is the last unlocked level: its levelID 2 shows as 3, its stars are 500, 1000
        // and 2000 times 3, and its even position gives a score goal.
        Assert.Equal("Level:3", hunt.levelText.text);
        Assert.Equal(new[] { "1500", "3000", "6000" }, hunt.starTexts.Select(t => t.text));
        Assert.Equal("Kill", hunt.killText.text);

        GameScenes.Click(LevelItem(1));
        // The second level (j = 1) has a kill goal with a fixed organ, which defaults to Heart.
        Assert.Equal("Heart Kill", hunt.killText.text);
    }

    [Fact]
    public void ClickingAGroupListsItsLevelsAndShowingAgainReusesTheItems()
    {
        SaveGroup2Unlocked();
        OpenLevelScene();

        GameScenes.Click(hunt.groupRoot.GetChild(0));
        Assert.Equal(3, activeLevelItems);
        // After group 1 is clicked, item 2 is bound to group 1's third level.
        Assert.Same(Level(0, 2), LevelItem(2).GetComponent<UI_Hunt_LevelUI>().level);
        Assert.Same(hunt.comingSoonUI, hunt.levelRoot.GetChild(5));

        hunt.Show();
        // Showing again adds no items: two groups, and five level items plus the label.
        Assert.Equal(2, hunt.groupRoot.childCount);
        Assert.Equal(6, hunt.levelRoot.childCount);
        Assert.Same(hunt.comingSoonUI, hunt.levelRoot.GetChild(5));
    }

    [Fact]
    public void ALockedLevelTellsWhatOpensItAndTheLatestSaveCounts()
    {
        OpenLevelScene();
        Assert.Equal("Level:1", hunt.levelText.text);
        Assert.True(hunt.unlockUI.activeSelf);

        GameScenes.Click(LevelItem(1));
        Assert.True(hunt.lockUI.activeSelf);
        Assert.False(hunt.unlockUI.activeSelf);
        Assert.Equal("Need to unlock the 1th training camp", hunt.lockText.text);

        GameScenes.Click(hunt.groupRoot.GetChild(1));
        GameScenes.Click(LevelItem(0));
        // Level2_1 is the first level of its group, so it has no premise and nothing saved unlocks
        // it yet.
        Assert.Equal("Not yet unlocked", hunt.lockText.text);

        // Written after the scene opened; the next click still sees it.
        PlayerPrefs.SetInt("Level2_1_Unlock", 1);
        GameScenes.Click(LevelItem(0));
        Assert.True(hunt.unlockUI.activeSelf);
    }

    [Fact]
    public void PlayLoadsTheChosenLevelsScene()
    {
        SaveGroup2Unlocked();
        OpenLevelScene();
        GameLevel chosen = Level(1, 2);

        GameScenes.Click(hunt.playButton);
        // Level(1, 2) is Level2_3, whose loadSceneName is Hunt2, and the new scene's controller
        // plays that same object.
        Assert.Equal("Hunt2", sceneName);
        Assert.Same(chosen, GameController.instance.gameLevel);
    }
}

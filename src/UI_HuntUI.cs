/*
 * Builds the level-selection screen. On Show it creates or reuses one group entry per level group
 * in levelManager and loads every level's saved data to choose a starting group and level. It then
 * fills the level list for that group and the info panel for that level. Group and level entries
 * are clones of the groupUI and levelUI templates, pooled in groupUIs and levelUIs and reused
 * across Show calls. Clicking a group refills the list, clicking a level refreshes the info panel,
 * and the play button passes currentLevel to GameController.gameLevelPrefab and loads its scene.
 */
using EasyMobile;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_HuntUI : Cyvotor_ComponentSingletonObject<UI_HuntUI>
{

    public GameLevelManager levelManager;
    [Header("LevelListUI")]
    public Transform groupRoot;
    public Transform levelRoot;

    public Transform comingSoonUI;

    public UI_Hunt_GroupUI groupUI;
    public UI_Hunt_LevelUI levelUI;

    [Header("LevelInfoUI")]
    public GameObject unlockUI;
    public GameObject lockUI;
    public GUI_Button playButton;
    public Text levelText;
    public Text killText;
    public Text lockText;
    // 分数表
    public Text[] starTexts;


    private List<UI_Hunt_GroupUI> groupUIs = new List<UI_Hunt_GroupUI>();
    private List<UI_Hunt_LevelUI> levelUIs = new List<UI_Hunt_LevelUI>();

    private int currentGroupID;
    private GameLevel currentLevel;


    private void Start()
    {
        playButton.SetNewListener(playButton_OnClick);

    }

    public override void Show()
    {
        base.Show();
        // 按序号生成组 组里面包含关卡序号
        for (int i = 0; i < levelManager.groupCount; i++)
        {
            GameLevelGroup group = levelManager.GetGroup(i);
            // A group entry is cloned only when the pool is smaller than the group count; existing
            // entries are reused and surplus ones are left as they are.
            if (i >= groupUIs.Count)
            {
                GameObject o = Instantiate(groupUI.gameObject, groupRoot);
                UI_Hunt_GroupUI g = o.GetComponent<UI_Hunt_GroupUI>();
                groupUIs.Add(g);
                g.GetComponent<GUI_Button>().SetNewListener(GroupOnClick);
            }
            groupUIs[i].SetGroupID(i);

            // 读取附签 找到最后一个开放的关卡 
            for (int j = 0; j < group.levelCount; j++)
            {
                GameLevel level = group.GetLevel(j);
                level.LoadData();
                // Each unlocked level overwrites the previous pick, so the result is the last
                // unlocked level across all groups. For example, levels 0–2 unlocked in group 0
                // and none in group 1 leave currentGroupID 0 and currentLevel on level 2.
                if (level.isUnlock)
                {
                    currentGroupID = i;
                    currentLevel = level;
                }
                // With nothing unlocked, the first level visited is used and currentGroupID keeps
                // its old value. Because currentLevel is never cleared, a later Show keeps the
                // earlier pick unless an unlocked level replaces it.
                if (currentLevel == null)
                {
                    currentLevel = level;
                }
            }

        }
        ShowGroupLevel(currentGroupID);
        ShowLevelInfo();
    }

    private void GroupOnClick(GameObject go)
    {
        ShowGroupLevel(go.GetComponent<UI_Hunt_GroupUI>().groupID);
    }

    private void ShowGroupLevel(int groupID)
    {
        if (groupID < levelManager.groupCount)
        {
            // 生成该组的关卡
            GameLevelGroup group = levelManager.GetGroup(groupID);
            // The loop covers the larger of the group's level count and the pool size so leftover
            // entries from a bigger group get hidden; a 3-level group shown after a 5-level group
            // fills 3 entries and hides 2.
            int count = group.levelCount > levelUIs.Count ? group.levelCount : levelUIs.Count;
            for (int i = 0; i < count; i++)
            {
                if (i >= levelUIs.Count)
                {
                    GameObject o = Instantiate(levelUI.gameObject, levelRoot);
                    UI_Hunt_LevelUI l = o.GetComponent<UI_Hunt_LevelUI>();
                    levelUIs.Add(l);
                    l.GetComponent<GUI_Button>().SetNewListener(LevelOnClick);
                }

                if (i >= group.levelCount)
                {
                    levelUIs[i].gameObject.SetActive(false);
                }
                else
                {
                    levelUIs[i].SetLevel(group.GetLevel(i));
                    levelUIs[i].gameObject.SetActive(true);
                }
            }
        }
        // This runs even when groupID is out of range, and places comingSoonUI after its siblings.
        comingSoonUI.SetAsLastSibling();
    }

    private void ShowLevelInfo()
    {
        if (currentLevel == null) return;
        // Data is reloaded so the lock state and scores match saved progress at the moment of
        // display.
        currentLevel.LoadData();

        if (currentLevel.isUnlock)// 解锁
        {
            unlockUI.SetActive(true);
            lockUI.SetActive(false);
        }
        else
        {
            unlockUI.SetActive(false);
            lockUI.SetActive(true);

            if (currentLevel.unlockPremise != null)
            {
                // levelID is zero-based, so a premise with levelID 2 reads "3th".
                lockText.text = "Need to unlock the " + (currentLevel.unlockPremise.levelID + 1) + "th training camp";
            }
            else
            {
                lockText.text = "Not yet unlocked";
            }
        }


        if (currentLevel.killGoalData.isFixedOrgan)
        {
            killText.text = currentLevel.killGoalData.fixedOrgan + " Kill";
        }
        else
        {
            killText.text = "Kill";
        }

        for (int i = 0; i < starTexts.Length; i++)
        {

            // Text i shows the score for star i + 1, so index 0 holds the one-star threshold.
            starTexts[i].text = currentLevel.GetStarScore(i + 1) + "";
        }

        levelText.text = "Level:" + (currentLevel.levelID + 1);
    }

    private void LevelOnClick(GameObject go)
    {
        // The list stays on the group currently shown; only the info panel changes.
        currentLevel = go.GetComponent<UI_Hunt_LevelUI>().level;
        // 显示关卡 level 的详细信息
        ShowLevelInfo();
    }

    private void playButton_OnClick(GameObject go)
    {
        if (currentLevel == null) return;
        // The scene that loads reads the chosen level from this static field.
        GameController.gameLevelPrefab = currentLevel;

        LoadSceneController.LoadScene(currentLevel.loadSceneName);

    }

    public override void Hide()
    {
        base.Hide();
    }

}

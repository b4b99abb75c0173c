/*
 * Result screen for a finished run, driven by GameController.instance's gameLevel and gamingData.
 * Show first picks the levels or battle layout by game mode, then sets the score line by goal
 * type, then plays the completion sound. Each button shows an interstitial ad when one is ready,
 * then loads the "Level" scene, reloads the current level's scene, or stores the next level in
 * GameController.gameLevelPrefab and loads that. The main and restart handlers are public because
 * the lose screen calls them too.
 */
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_LevelCompleteUI : Cyvotor_ComponentSingletonObject<UI_LevelCompleteUI>
{

    public Text scoreText;
    public Image starLevelImage;
    public GUI_Button mainButton;
    public GUI_Button restartButton;
    public GUI_Button nextButton; 
    public GameObject gameLevelUI;
    public GameObject battleUI;
    
    public Sprite[] starLevelIcon;

    public Cyvotor_AudioSetting completeAudio;

    // Use this for initialization
    void Start()
    {
        // Hidden at startup so it appears only when Show is called.
        Hide();
        mainButton.SetNewListener(mainButton_OnClick);
        restartButton.SetNewListener(restartButton_OnClick);
        nextButton.SetNewListener(nextButton_OnClick);
    }

    public override void Show()
    {
        base.Show();

        switch (GameController.instance.gameLevel.gameMode)
        {
            case ShootingGameMode.Levels:
                gameLevelUI.SetActive(true);
                battleUI.SetActive(false);
                restartButton.gameObject.SetActive(true);
                nextButton.gameObject.SetActive(true);
                // 根据 星级 显示图标
                Debug.Log("Star:" + GameController.instance.gamingData.starLevel);
                // starLevel counts from 1, so star level 2 picks starLevelIcon[1]; a value of 0 or
                // above the array length leaves the current sprite.
                int index = GameController.instance.gamingData.starLevel - 1;
                if (index < starLevelIcon.Length && index >= 0)
                {
                    starLevelImage.sprite = starLevelIcon[index];
                }


                break;
            case ShootingGameMode.Battle:
                gameLevelUI.SetActive(false);
                battleUI.SetActive(true);
                restartButton.gameObject.SetActive(false);
                nextButton.gameObject.SetActive(false);
                // The battle panel fills its own content.
                battleUI.GetComponent<UI_Game_BattleCompleteUI>().Show();

                break;
        }


        // 关卡使用分数 隐形模式使用 击杀数
        switch (GameController.instance.gameLevel.goalType)
        {
            // This switch runs after the mode switch, so its settings win; the score is shown
            // against the three-star score, for example 850/1000.
            case ShootingGameGoalType.Score:
                scoreText.text = "" + GameController.instance.gamingData.gameScore + "/" + GameController.instance.gameLevel.GetStarScore(3);
                break;
            case ShootingGameGoalType.Kill:
                // Kill goals hide Next even in Levels mode, overriding the earlier activation.
                nextButton.gameObject.SetActive(false);
                scoreText.text = "Kill:" + GameController.instance.gamingData.curKillCout + "/" + GameController.instance.gamingData.maxKillCount;
                break;
        }

        Cyvotor_AudioManager.inter.Play(completeAudio);
    }

    public void mainButton_OnClick(GameObject go)
    {
        if (Advertising.IsInterstitialAdReady())
        {
            Advertising.ShowInterstitialAd();
        }

        SceneManager.LoadScene("Level");
    }

    public void restartButton_OnClick(GameObject go)
    {
        if (Advertising.IsInterstitialAdReady())
        {
            Advertising.ShowInterstitialAd();
        }
        SceneManager.LoadScene(GameController.instance.gameLevel.loadSceneName);
    }

    private void nextButton_OnClick(GameObject go)
    {
        if (Advertising.IsInterstitialAdReady())
        {
            Advertising.ShowInterstitialAd();
        }
        // The next level is written to gameLevelPrefab before the load so the new scene picks it
        // up.
        GameLevel level = GameController.instance.gameLevel.GetNextLevel();
        GameController.gameLevelPrefab = level;
        SceneManager.LoadScene(level.loadSceneName);
    }
}

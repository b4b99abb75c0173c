/*
 * Failure screen that either offers a rewarded video to continue or shows a game-over panel. The
 * watchVideo flag chooses between them: false shows the video offer and true shows game over. Show
 * sets the flag for Kill-goal levels, GetReward sets it after a continue, and nothing here resets
 * it. The continue is triggered by the RewardedAdCompleted event, which is subscribed while the
 * component is enabled. Main and restart delegate to UI_LevelCompleteUI's handlers.
 */
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UI_LevelLoseUI : Cyvotor_ComponentSingletonObject<UI_LevelLoseUI>
{

    public GameObject watchVideoUI;
    public GameObject gameOverUI;
    public GUI_Button mainButton;
    public GUI_Button restartButton;
    public GUI_Button watchVideoButton;
    public Cyvotor_AudioSetting loseAudio;
    // 检测是否 展示看视频增加次数 和 显示gameover 界面
    private bool watchVideo;

    private void Start()
    {
        mainButton.SetNewListener(mainButton_OnClick);
        restartButton.SetNewListener(restartButton_OnClick);
        watchVideoButton.SetNewListener(watchVideoButton_OnClick);
        Hide();
    }

    public override void Show()
    {
        base.Show();
        Cyvotor_AudioManager.inter.Play(loseAudio);
        // Kill-goal levels never get the video offer.
        if (GameController.instance.gameLevel.goalType == ShootingGameGoalType.Kill)
        {
            watchVideo = true;
        }

        if (!watchVideo)
        {
            watchVideoUI.SetActive(true);
            gameOverUI.SetActive(false);
        }
        else
        {
            watchVideoUI.SetActive(false);
            gameOverUI.SetActive(true);
        }
    }

    private void mainButton_OnClick(GameObject go)
    {
        if (Advertising.IsInterstitialAdReady())
        {
            Advertising.ShowInterstitialAd();
        }
        UI_LevelCompleteUI.instance.mainButton_OnClick(go);
    }

    private void restartButton_OnClick(GameObject go)
    {
        if (Advertising.IsInterstitialAdReady())
        {
            Advertising.ShowInterstitialAd();
        }
        UI_LevelCompleteUI.instance.restartButton_OnClick(go);
    }

    private void watchVideoButton_OnClick(GameObject go)
    {
        if (Advertising.IsRewardedAdReady())
        {
            Advertising.ShowRewardedAd();
        }
    }

    void RewardedVideo()
    {
        GetReward();
    }

    private void GetReward()
    {
        // The reward takes 2 from fireCount and puts the game back into the Gaming state.
        GameController.instance.gamingData.fireCount -= 2;
        GameController.instance.gameStatus = GameController.GameStatus.Gaming;

        // The controller is re-enabled before ResetPlayer, then the game UI comes back and this
        // screen hides.
        ShootingPlayerController.instance.enabled = true;

        ShootingPlayerController.instance.ResetPlayer();
        UI_GameUI.instance.Show();

        Hide();

        // Any later Show on this instance goes straight to game over, so only one continue is
        // offered.
        watchVideo = true;
    }


    void OnEnable()
    {
        // OnDisable removes these same handlers, so re-enabling the component does not add
        // duplicate subscriptions.
        Advertising.RewardedAdCompleted += RewardedAdCompletedHandler;
        Advertising.RewardedAdSkipped += RewardedAdSkippedHandler;
    }

    // Unsubscribe to events
    void OnDisable()
    {
        Advertising.RewardedAdCompleted -= RewardedAdCompletedHandler;
        Advertising.RewardedAdSkipped -= RewardedAdSkippedHandler;
    }

    /// <summary>
    /// The ad location is not checked, so any completed rewarded ad while subscribed grants the
    /// reward.
    /// </summary>
    void RewardedAdCompletedHandler(RewardedAdNetwork network, AdLocation location)
    {
        GetReward();
    }

    void RewardedAdSkippedHandler(RewardedAdNetwork network, AdLocation location)
    {

    }


}

using System;
using System.IO;
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty save, with ads ready and the billing unpaid, and opens its scenes as the example does.
public abstract class SceneTest
{
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Advertising.interstitialAdReady = true;
        Advertising.rewardedAdReady = true;
        InAppPurchasing.answerPaid = false;
        Console.SetOut(output);
        GameScenes.Open();
    }

    protected static void OpenLevelScene()
    {
        SceneManager.LoadScene("Level");
    }

    protected static UI_HuntUI hunt => UI_HuntUI.instance;

    protected static GameLevel Level(int group, int level) => hunt.levelManager.GetGroup(group).GetLevel(level);

    protected static UI_MainTopUI topUI => SceneManager.GetActiveScene().GetRootGameObjects().First(o => o.name == "Canvas").transform.GetChild(0).GetComponent<UI_MainTopUI>();

    protected static string sceneName => SceneManager.GetActiveScene().name;
}

/*
 * Top bar that copies gold, level and experience from PlayerDataManager.inter into its texts and
 * slider every frame, and re-registers its two button listeners each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MainTopUI : MonoBehaviour
{

    public Text goldText;
    public Text levelText;
    public Text expText;

    public Slider expScrollbar;

    public GUI_Button moreCoinButton;
    public GUI_Button settingButton;
    public UI_ButtonTabGroup buttonGroup;

    void Update()
    {
        goldText.text = PlayerDataManager.inter.gold + "";
        int[] data = PlayerDataManager.inter.playerLevelData;
        // playerLevelData holds the zero-based level, the current experience and the experience
        // required, in that order.
        levelText.text = (data[0] + 1) + "";
        expText.text = data[1] + "/" + data[2];
        // The 1.0f factor forces float division; 30 of 120 gives 0.25 rather than integer 0.
        expScrollbar.value = data[1] * 1.0f / data[2];

        // 更新按钮事件
        moreCoinButton.SetNewListener(moreCoinButton_OnClick);
        settingButton.SetNewListener(settingButton_OnClick);

    }

    private void moreCoinButton_OnClick(GameObject go)
    {
        buttonGroup.ShowUI(UI_ButtonTab.UIType.Store);
    }

    private void settingButton_OnClick(GameObject go)
    {
        UI_GameSettingUI.instance.Show();
    }
}

/*
 * Shows a tip by writing the message first and then activating the screen.
 */
using UnityEngine.UI;

public class UI_TipsUI : Jun_ComponentSingletonObject<UI_TipsUI>
{

    public Text tipsText;

    public void Show(string message)
    {
        tipsText.text = message;
        Show();
    }
}

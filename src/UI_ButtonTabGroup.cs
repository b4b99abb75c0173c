/*
 * Switches between screens. Start gives every tab the same click handler and then shows the first
 * tab's screen. A click shows the screen of the clicked tab's type and hides the screen of every
 * other tab; all tabs sharing that type are shown.
 */
using UnityEngine;

public class UI_ButtonTabGroup : MonoBehaviour
{

    public UI_ButtonTab[] tabs;

    void Start()
    {
        foreach (UI_ButtonTab tab in tabs)
        {
            tab.SetNewListener(tab_OnClick);
        }
        ShowUI(tabs[0].type);
    }

    private void tab_OnClick(GameObject go)
    {
        ShowUI(go.GetComponent<UI_ButtonTab>().type);
    }

    public void ShowUI(UI_ButtonTab.UIType type)
    {
        foreach (UI_ButtonTab tab in tabs)
        {
            if (tab.type == type)
            {
                tab.ui.Show();
            }
            else
            {
                tab.ui.Hide();
            }
        }
    }
}

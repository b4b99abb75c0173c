/*
 * Binds a level item to its level and shows levelID one-based, so levelID 2 reads "3".
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Hunt_LevelUI : MonoBehaviour
{

    public Text levelText;
    public GameLevel level;

    public void SetLevel(GameLevel level)
    {
        this.level = level;
        levelText.text = (level.levelID + 1) + "";
    }
}

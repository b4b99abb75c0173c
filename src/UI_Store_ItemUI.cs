/*
 * A store item that handles its own clicks, keeps its data for whoever receives the click, and
 * shows count and price as plain numbers, e.g. "9000" and "99".
 */
using UnityEngine.UI;

public class UI_Store_ItemUI : GUI_Button
{

    public Text countText;
    public Text priceText;

    private StoreItemData data;

    public StoreItemData getData
    {
        get { return data; }
    }

    public void SetData(StoreItemData data)
    {
        this.data = data;
        countText.text = data.count + "";
        priceText.text = data.price + "";
    }
}

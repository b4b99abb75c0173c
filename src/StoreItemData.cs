/*
 * Describes store items by cost, amount given and, for boosters, which booster, and wraps them in
 * a list with indexed access. ChangeCount adds to the saved count: with 1 saved, ChangeCount(2)
 * stores 3, and a negative n takes some away.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class StoreItemData
{

    public enum StoreItemBuyType
    {
        Coin,
        Money
    }

    public StoreItemBuyType buyType;
    public int price;
    public int count;
    public GameBooster booster;
}

[Serializable]
public class StoreItemDataList
{

    public List<StoreItemData> items = new List<StoreItemData>();

    public int itemCount
    {
        get { return items.Count; }
    }

    public StoreItemData GetItemData(int i)
    {
        return items[i];
    }
}

// A booster's count is kept in the save under its id.
[Serializable]
public class GameBooster
{

    public string boosterID;

    public int count
    {
        get { return PlayerPrefs.GetInt("Booster_" + boosterID); }
    }

    public void ChangeCount(int n)
    {
        PlayerPrefs.SetInt("Booster_" + boosterID, count + n);
    }
}

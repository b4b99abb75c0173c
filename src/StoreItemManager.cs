/*
 * Holds the store's two item lists, coin packs and boosters, which start empty.
 */
using UnityEngine;

public class StoreItemManager : MonoBehaviour
{

    public StoreItemDataList coinDatas = new StoreItemDataList();
    public StoreItemDataList gameBoosterDatas = new StoreItemDataList();
}

using UnityEngine;

// The group's levels are its children, in order.
public class GameLevelGroup : MonoBehaviour
{

    public int levelCount
    {
        get { return transform.childCount; }
    }

    public GameLevel GetLevel(int j)
    {
        return transform.GetChild(j).GetComponent<GameLevel>();
    }
}

using UnityEngine;

// The level groups are its children, in order.
public class GameLevelManager : MonoBehaviour
{

    public int groupCount
    {
        get { return transform.childCount; }
    }

    public GameLevelGroup GetGroup(int i)
    {
        return transform.GetChild(i).GetComponent<GameLevelGroup>();
    }
}

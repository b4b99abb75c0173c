/*
 * Shows a zero-based group id as one-based, so SetGroupID(0) writes "1".
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Hunt_GroupUI : MonoBehaviour
{

    public Text groupText;
    public int groupID;

    public void SetGroupID(int id)
    {
        groupID = id;
        groupText.text = (id + 1) + "";
    }
}

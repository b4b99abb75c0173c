/*
 * Hands a pointer click to a single listener along with the button's GameObject. A new listener
 * replaces the old one, and with none set a click does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class GUI_Button : MonoBehaviour, IPointerClickHandler
{

    private Action<GameObject> listener;

    public void SetNewListener(Action<GameObject> newListener)
    {
        listener = newListener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (listener != null)
        {
            listener(gameObject);
        }
    }
}

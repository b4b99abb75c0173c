/*
 * Shows and hides a screen by switching its GameObject on and off. The generic subclass also keeps
 * the last instance to wake in a static field, one per concrete type.
 */
using UnityEngine;

public class Cyvotor_ComponentObject : MonoBehaviour
{

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}

public class Cyvotor_ComponentSingletonObject<T> : Cyvotor_ComponentObject where T : Cyvotor_ComponentSingletonObject<T>
{

    public static T instance;

    protected virtual void Awake()
    {
        instance = (T)this;
    }
}

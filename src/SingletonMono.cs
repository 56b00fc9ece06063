using UnityEngine;

public class SingletonMono<T> : MonoBehaviour where T : SingletonMono<T>
{
    public static T I;

    protected virtual void Awake()
    {
        I = (T)this;
    }
}

using UnityEngine;

/// <summary>
/// MonoBehaviour singleton: the live component in the scene, or one made on a new GameObject when
/// there is none. Awake records the component, so a scene object replaces a lazily made one.
/// </summary>
public class SingletonSelf<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }

    public virtual void Awake()
    {
        instance = this as T;
    }
}

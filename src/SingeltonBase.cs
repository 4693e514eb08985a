using UnityEngine;

/// <summary>
/// Gives the scene's one T, creating it on a new object when the scene has none.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    public static T Instance
    {
        get
        {
            T instance = FindObjectOfType<T>();
            return instance ? instance : new GameObject(typeof(T).Name).AddComponent<T>();
        }
    }
}

/*
 * Gives each subclass a lazily created shared instance: the first Instance read finds or creates a
 * GameObject named AdMgr, kept across scene loads when created here, and reuses or adds the T
 * component on it.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject holder = GameObject.Find("AdMgr");
                if (holder == null)
                {
                    holder = new GameObject("AdMgr");
                    DontDestroyOnLoad(holder);
                }
                _instance = holder.GetComponent<T>();
                if (_instance == null)
                {
                    _instance = holder.AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}

using UnityEngine;

/// <summary>
/// Keeps the zero-based level in PlayerPrefs, so it lasts across scene loads and runs.
/// </summary>
public class gamemanager : MonoBehaviour
{
    public static gamemanager instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public int getLevel()
    {
        return PlayerPrefs.GetInt("Level");
    }

    public void setLevel(int level)
    {
        PlayerPrefs.SetInt("Level", level);
    }
}

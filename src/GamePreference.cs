using UnityEngine;
public class GamePreference : MonoBehaviour
{
    public static string highScore = "highSrore";
    void Start()
    {
        // Stores a high score of 0 only when none has been saved yet.
        if (!PlayerPrefs.HasKey(highScore))
        {
            PlayerPrefs.SetInt(highScore, 0);
        }
    }
}

using UnityEngine;
public class GamePreference : MonoBehaviour
{
    public static string highSrore = "highSrore";
    void Start()
    {
        // Stores a high score of 0 only when none has been saved yet.
        if (!PlayerPrefs.HasKey(highSrore))
        {
            PlayerPrefs.SetInt(highSrore, 0);
        }
    }
}

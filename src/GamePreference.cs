using UnityEngine;
public class GamePreference : MonoBehaviour
{
    public static string highSrore = "highSrore";
    void Start()
    {
        // Resets the stored high score to 0 whenever this component starts.
        PlayerPrefs.SetInt(highSrore, 0);
    }
}

/*
 * On scene start, shows the saved high score from player preferences in the text field, or 0 when
 * none is stored.
 */
using UnityEngine;
using UnityEngine.UI;
public class HighScore : MonoBehaviour
{
    public Text score;
    void Start()
    {
        Init();
    }

    void Init()
    {
        score.text = PlayerPrefs.GetInt(GamePreference.highScore).ToString();
    }
}

/*
 * Drives the gameplay UI. Start publishes this component as the static Instance that
 * PlayerController calls, and hides the pause and game-over panels. Pausing and game over freeze
 * play by setting Time.timeScale to zero, and resuming, quitting and going back set it to one
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MyGameController : MonoBehaviour
{
    public static MyGameController Instance;
    public Text scoreCount;
    public Button pause;
    public Button resume;
    public Button quit;
    public GameObject pausePanel;
    public Text fScoreCount;
    public GameObject overPanel;
    public void SetScore(int s)
    {
        scoreCount.text = s.ToString();
    }
    public void PauseGame()
    {
        pausePanel.SetActive(true);
       
        Time.timeScale = 0.0f;
    }

    public void ResumeGame()
    {
        pausePanel.SetActive(false);
       
        Time.timeScale = 1.0f;
    }
    public void QuitGame()
    {
        // Time.timeScale is global and persists across scene loads, so it is set back to one
        // before the menu loads.
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("MainMenu");
    }
    void Start()
    {
        // Instance stays null until this Start runs, so the player's trigger calls depend on it
        // having run first.
        Instance = this;
        pausePanel.SetActive(false);
        overPanel.SetActive(false);
    }
    public void ShowGameOver(int fS)
    {
        Time.timeScale = 0.0f;
        overPanel.SetActive(true);
        fScoreCount.text = fS.ToString();
    }

    public void Back()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("MainMenu");
    }
}

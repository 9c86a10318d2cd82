/*
 * Menu button handlers that load the gameplay scene with the shared score reset to zero, quit the
 * application, or erase every saved preference, including the high score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour
{
    public void StartGame()
    {
        SceneManager.LoadScene("GamePlay");
        PlayerController.scoreCount = 0;
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void Delete()
    {
        PlayerPrefs.DeleteAll();
    }
}

/*
 * Button handlers that load the Game, Title or Tutorial scene or quit the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    private void Start()
    {
        // This runs whenever a scene with this menu loads, so it wipes the previous run's day and
        // savings.
        GlobalGameManager.Instance.StartGame();
    }

    public void PlayGame()
    {
        SceneManager.LoadScene("Game");
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void GoMainMenu()
    {
        SceneManager.LoadScene("Title");
    }

    public void GoTutorial()
    {
        SceneManager.LoadScene("Tutorial");
    }
}

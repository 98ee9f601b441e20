/*
 * Menu button handlers: one quits the application and the other loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void ExitButton()
    {
        Application.Quit();
        Debug.Log("Game Closed");
    }

    public void PlayButton()
    {
        SceneManager.LoadScene("SampleScene");
    }
}

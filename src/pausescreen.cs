/*
 * Pause panel: setup freezes time and shows the panel, resume restores time scale 1 and hides it,
 * and the other buttons reload the gameplay scene, load the menu scene or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pausescreen : MonoBehaviour
{
    public void setup()
    {
        Time.timeScale = 0;
        gameObject.SetActive(true);

    }

    public void RestartButton()
    {
        SceneManager.LoadScene("SampleScene");
    }

    public void ResumeButton()
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
        
    }

    public void MenuButton()
    {
        SceneManager.LoadScene("Menu");

    }

    public void ExitButton()
    {
        Application.Quit();
        Debug.Log("Game Closed");
        
    }


}

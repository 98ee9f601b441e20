/*
 * Freezes time and shows the game-over panel with the given score; its buttons reload the gameplay
 * scene or load the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverScreen : MonoBehaviour
{
    public Text scoretext;
    public void setup(int score)
    {
        Time.timeScale = 0;
        gameObject.SetActive(true);
        scoretext.text = "Score: " + score.ToString();

    }

    public void RestartButton()
    {
        SceneManager.LoadScene("SampleScene");
    }

    public void ExitButton()
    {
        SceneManager.LoadScene("Menu");
        
    }
}

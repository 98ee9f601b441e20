/*
 * Shop panel that freezes time while open and restores normal time when closed.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    public PlayerMovement playerMovement;
    public GameObject button;
    public Bullet bullet;
    
    public void setup()
    {
        Time.timeScale = 0;
        gameObject.SetActive(true);
        
    }

    public void weapon1()
    {
        // Trades 1000 points for 25 hp; with 900 points the check fails and nothing changes.
        if(playerMovement.points >= 1000)
        {
            playerMovement.hp += 25;
            playerMovement.points -= 1000;
        }

        

    }
    public void close()
    {
        Time.timeScale = 1f;
        gameObject.SetActive(false);
    }
}

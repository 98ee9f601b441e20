/*
 * Reads movement and fire input each frame and moves the rigidbody in the physics step, at speed 8
 * while sprint is held and 5 otherwise. Holding the left mouse button calls the weapon's single or
 * rapid fire, depending on currentweapon. Touching an enemy costs 10 hp at most once per half
 * second through a timer counted down in FixedUpdate. At zero hp the game-over screen opens with
 * the current points.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public GameOverScreen gameOverScreen;
    public Rigidbody2D playerRb;
    Vector2 movement;
    public float speed = 5f;
    public float hp = 100f;
    public double timer = .5f;
    public float moving;
    public Weapon weapon;
    public pausescreen pausescreen;
    public int currentweapon = 1;
    public int points;


    
    // Start is called before the first frame update
    void Start()
    {
        // Time scale persists across scene loads, so it is reset here after the pause or game-over
        // screens have set it to zero.
        Time.timeScale = 1f;
    }

    public void GameOver()
    {
        gameOverScreen.setup(points);
    }

    public void Pause()
    {
        pausescreen.setup();
    }

    void OnCollisionStay2D (Collision2D collision)
    {
        if(collision.gameObject.tag == "Enemy")
        {
            if(timer < 0)
            {
                hp -= 10;
                timer = .5f;
            }
        }
    }
    void Update()
    {
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");
        moving = movement.x;

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
        }

        if(Input.GetMouseButton(0))
        {
            if(currentweapon == 1)
            {
                weapon.Fire();
            }

            if(currentweapon == 2)
            {
                weapon.RapidFire();
            }
        }

        if(hp <= 0)
        {
            GameOver();
        }
        

        
        

        



    }

    public void FixedUpdate()
    {
        timer -= Time.deltaTime;

        if (Input.GetButton("sprint"))
        {
            speed = 8f;
        }

        else
        {
            speed = 5f;
        }
        playerRb.MovePosition(playerRb.position + movement * speed * Time.fixedDeltaTime);

    }
}

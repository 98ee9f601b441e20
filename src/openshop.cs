/*
 * While the Player stays in contact, this opens the shop at most once per half second, using a
 * timer counted down in FixedUpdate.
 */
using UnityEngine;

public class openshop : MonoBehaviour
{
    public double timer = .5f;
    public Shop shop;
    void OnCollisionStay2D (Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            if(timer <= 0)
            {
                shop.setup();
                timer = .5f;
            }
        }
    }

    public void FixedUpdate()
    {
        timer -= Time.deltaTime;

    }
}

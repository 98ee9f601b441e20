/*
 * Spawns bullets at firePoint and launches them with an impulse of fireforce along firePoint's up
 * axis, gated by one cooldown timer counted down in FixedUpdate. Fire sets a 0.2 second cooldown
 * and RapidFire sets 0.1 second, so holding the button gives at most about five or ten shots per
 * second.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public GameObject bulletPrefab;
    public Transform firePoint;
    public float fireforce = 20f;
    public float bullet2;
    public float bullet3;
    public double timer;
    public Bullet bullet;

    public void FixedUpdate()
    {
        timer -= Time.deltaTime;
    }


    public void Fire()
    {
        bullet.damage = 25f;
        if (timer < 0)
        {
            GameObject bullets = Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
            bullets.GetComponent<Rigidbody2D>().AddForce(firePoint.up * fireforce, ForceMode2D.Impulse);
            timer = .2f;
        }

        
        

    }

    public void RapidFire()
    {
        bullet.damage = 25f;
        if (timer < 0)
        {
            GameObject bullets = Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
            bullets.GetComponent<Rigidbody2D>().AddForce(firePoint.up * fireforce, ForceMode2D.Impulse);
            timer = .1f;
        }
    }
}

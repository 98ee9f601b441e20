/*
 * Defines a projectile that destroys itself on hitting an object tagged Enemy or BulletCanHit, and
 * an enemy that finds the object tagged Player, turns toward it and moves along its own up axis.
 * Each Bullet-tagged hit lowers the enemy's health by the damage of its assigned Bullet reference.
 * At zero health or below, the enemy adds 100 to the Player's points and destroys itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Enemy enemy2;
    public Enemy enemy;
    public float damage = 25f;
    void OnCollisionEnter2D (Collision2D collision)
    {
        if(collision.gameObject.tag == "BulletCanHit")
        {
            Destroy(gameObject);
        }

        if(collision.gameObject.tag == "Enemy")
        {
            Destroy(gameObject);
            
        }
    }
}
public class Enemy : MonoBehaviour
{
	public float speed = 3f;
	public float rotateSpeed = 0.0025f;
	public float enemyHp = 100f;
	public Transform target;
	public Rigidbody2D rb;
	public Bullet bullet;
	public float points;
	public GameObject player;
	// Start is called before the first frame update
	void Start()
	{
		enemyHp = 100f;
		rb = GetComponent<Rigidbody2D>();
	}

	// Update is called once per frame
	void Update()
	{
		if (!target)
			GetTarget();
		else
			RotateTowardsTarget();

		if(enemyHp <= 0f)
        {
			player = GameObject.Find("Player");
			player.GetComponent<PlayerMovement>().points += 100; 
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D collision)
    {
        if(collision.gameObject.tag == "Bullet")
        {
			enemyHp -= bullet.damage;
			
        }
    }

	private void FixedUpdate()
	{
		rb.velocity = transform.up * speed;
	}
	void GetTarget()
	{
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void RotateTowardsTarget()
	{
		Vector2 targetDir = target.position - transform.position;
		// Atan2 measures the angle from the +x axis, and subtracting 90 lines up the object's up
		// axis with it; a target straight above gives 90 - 90 = 0 degrees.
		float dir = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg - 90f;
		Quaternion qDir = Quaternion.Euler(new Vector3(0, 0, dir));
		transform.localRotation = Quaternion.Slerp(transform.localRotation, qDir, rotateSpeed);
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player bullet that moves up. While BulletPowerUp is active, it turns the plane red and ends
/// the boost once BulletPowerUp has counted the shared boost time down.
/// </summary>
public class bulletMovement : MonoBehaviour 
{
	private float speed; 
	private GameObject airPlane;
	private GameObject bulletPowerUp;
	private int boostFrames;
	private GameObject powerUpTimer;
	private GameObject timer;
	
	void Awake()
	{
		// Both objects are looked up once per bullet; a bullet created after the plane is gone
		// holds null and destroys itself.
		bulletPowerUp = GameObject.FindWithTag ("bulletPowerUp");
		airPlane = GameObject.FindWithTag ("Player");
		powerUpTimer = GameObject.Find ("PowerUpTimer");
		timer = GameObject.Find ("Timer");
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{	
		if (coll.gameObject.tag == "enemy" || coll.gameObject.tag == "bigEnemy" || coll.gameObject.tag == "laser") 
		{
			Destroy (gameObject);
		}
		
	}
	
	void Update ()
	{
		if (BulletPowerUp.bulletPowerUpFlag && airPlane != null) 
		{
			Debug.Log("Time Left: " + BulletPowerUp.timeLeft);
			if (BulletPowerUp.timeLeft > 0) 
			{
				airPlane.GetComponent<SpriteRenderer>().color = Color.red;
				boostFrames++;
				speed = 10f;
				gameObject.transform.localScale = new Vector3(2f, 2f, 2f);

			}
			if (BulletPowerUp.timeLeft <= 0f) // Reset speed and scale of bullet 
			{
				timer.GetComponent<Text>().enabled = false;
				powerUpTimer.GetComponent<Image>().enabled = false;
				BulletPowerUp.bulletPowerUpFlag = false;
				// Resets the timer to 60 for the next pickup.
				BulletPowerUp.timeLeft = 60f;
				gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
				airPlane.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
				Vector2 botLeft = Camera.main.ViewportToWorldPoint (new Vector2 (0, 0));
				if (bulletPowerUp != null && bulletPowerUp.transform.position.y < botLeft.y) 
				{
					Destroy (bulletPowerUp);
				}
				boostFrames = 0;
			}
		}
		// boostFrames is nonzero only while a boost is running, so speed stays at 10 during the
		// boost; once it is over, every bullet still in flight returns to speed 5 and scale 1.
		if (boostFrames == 0 || !BulletPowerUp.bulletPowerUpFlag) 
		{
			speed = 5f;
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		}

		//Destroy the bullet if it is not in view of the camera
		gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime);
		Vector2 topRight = Camera.main.ViewportToWorldPoint (new Vector2 (1,1));
		if (transform.position.y > topRight.y) 
		{
			Destroy (gameObject);
		}
		if (airPlane == null) 
		{
			Destroy (gameObject);
		}
	}
}

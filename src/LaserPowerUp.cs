/*
 * Falls at 4 units per second. On Player contact it plays its sound, turns on the laser-tagged
 * object and its Laser script, and hides itself, still falling until it passes the bottom edge.
 */
using UnityEngine;

public class LaserPowerUp : MonoBehaviour 
{
	private int speed;
	private GameObject laser;
	
	void Awake()
	{
		// Looked up once in Awake, so an object tagged laser must exist when this one wakes.
		laser = GameObject.FindWithTag ("laser");
	}
	
	// Use this for initialization
	void Start()
	{
		speed = 4;
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{	
		if (coll.gameObject.tag == "Player" ) 
		{
			// Play sound when the power up is picked up
			gameObject.GetComponent<AudioSource> ().enabled = true;
			laser.GetComponent<SpriteRenderer>().enabled = true;
			laser.GetComponent<BoxCollider2D>().enabled = true;
			laser.GetComponent<Laser>().enabled = true;
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	void Update ()
	{
		gameObject.transform.Translate(Vector3.down * speed * Time.deltaTime);
		gameObject.transform.Rotate(0, 0, 0);
		Vector2 botLeft = Camera.main.ViewportToWorldPoint (new Vector2 (0,0));
		if (transform.position.y < botLeft.y)
		{
			Destroy (gameObject);
		}
	}

}

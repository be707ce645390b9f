/*
 * Moves right at 4 units per second and is removed past the right edge of the view. A player,
 * bullet or laser hit plays its sound, adds 5 to the score and starts a frame animation that
 * destroys the object after the last frame.
 */
using UnityEngine;
using System.Collections;

public class EnemySixScript : MonoBehaviour 
{
	public int speed;
	private int score;
	private GameObject cam;
	
	// Sprite code
	public Sprite[] spr = new Sprite[0];
	
	public int sprLimt;
	public float sprSpeed;
	
	private SpriteRenderer sprRend;
	public Collider2D airPlaneCollision;
	
	void Awake()
	{
		cam = GameObject.FindWithTag ("MainCamera");
		
		// Sprite code
		sprRend = GetComponent<SpriteRenderer> ();
	}
	
	// Use this for initialization
	void Start () 
	{
		score = 0;
		speed = 4;
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{	
		if (coll.gameObject.tag == "Player" || coll.gameObject.tag == "bullet" || coll.gameObject.tag == "laser") 
		{
			// Play sound when enemy is destroyed
			gameObject.GetComponent<AudioSource> ().enabled = true;
			
			score += 5;
			
			airPlaneCollision.enabled = false;
			
			cam.GetComponent<Cotroller> ().AddScore (score);
			
			StartCoroutine (SprAnim ());
		}
	}
	
	IEnumerator SprAnim()
	{
		while (true) 
		{
			for (int i = 0; i <= sprLimt; i++)
			{
				sprRend.sprite = spr [i];
				yield return new WaitForSeconds (sprSpeed);
			}
			Destroy (gameObject);
			yield return new WaitForSeconds (0);
		}
	}
	
	void Update ()
	{
		gameObject.transform.Translate (Vector3.right * speed * Time.deltaTime);
		// topRight.x is the right edge of the view in world units. Crossing it destroys the object
		// even while its animation is still running.
		Vector2 topRight = Camera.main.ViewportToWorldPoint (new Vector2 (1,1));
		if (transform.position.x > topRight.x) 
		{
			Destroy (gameObject);
		}
	}
}

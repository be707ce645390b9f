/*
 * Moves left at 4 units per second and is removed past the left edge of the view. When a player,
 * bullet or laser hits it, it plays its sound, scores 5, and runs a frame animation that ends by
 * destroying it.
 */
using UnityEngine;
using System.Collections;

public class EnemyFiveScript : MonoBehaviour 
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
			// Shows spr[0] through spr[sprLimt] inclusive, so sprLimt 3 needs at least four
			// sprites. Each frame stays sprSpeed seconds, and the object keeps moving meanwhile.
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
		gameObject.transform.Translate(Vector3.left * speed * Time.deltaTime);
		Vector2 botLeft = Camera.main.ViewportToWorldPoint (new Vector2 (0,0));
		if (transform.position.x < botLeft.x)
		{
			Destroy (gameObject);
		}
	}
}

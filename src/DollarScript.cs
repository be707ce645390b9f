/*
 * Falls straight down at 4 units per second and is removed below the view. On touching a Player or
 * laser object it adds to the score and destroys itself.
 */
using UnityEngine;

public class DollarScript : MonoBehaviour {

	private int speed;
	private int score;
	private GameObject cam;
	
	void Awake()
	{
		cam = GameObject.FindWithTag ("MainCamera");
	}
	
	// Use this for initialization
	void Start ()
	{
		score = 0;
		speed = 4;
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{	
		// score starts at 0 and the object is destroyed right after, so each pickup adds exactly
		// 5.
		if (coll.gameObject.tag == "Player" || coll.gameObject.tag == "laser") 
		{
			score += 5;
			cam.GetComponent<Cotroller> ().AddScore (score);
			Destroy (gameObject);
		}
	}
	
	void Update ()
	{
		gameObject.transform.Translate(Vector3.down * speed * Time.deltaTime);
		Vector2 botLeft = Camera.main.ViewportToWorldPoint (new Vector2 (0,0));
		if (transform.position.y < botLeft.y)
		{
			Destroy (gameObject);
		}
	}
}

/*
 * Moves a stone down at 4 units per second. Hitting the player, a bullet or a laser adds 5 points
 * through the camera's Cotroller and destroys the stone; one that falls below the screen is
 * destroyed without scoring.
 */
using UnityEngine;

public class stoneScript : MonoBehaviour {
	private int speed;
	private int score;
	private GameObject cam;
	public static int stonesHit = 0;
	void Awake()
	{
		cam = GameObject.FindWithTag ("MainCamera");
	}
	void Start () 
	{
		score = 0;
		speed = 4;
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Player" ||coll.gameObject.tag == "bullet" || coll.gameObject.tag == "laser")
		{
			// score starts at 0 and the stone is destroyed right after, so each stone adds exactly
			// 5.
			score = score + 5;
			cam.GetComponent<Cotroller> ().AddScore (score);
			Destroy(gameObject);
			stonesHit++;
		}
	}
	// Update is called once per frame
	void Update () 
	{
		gameObject.transform.Translate(Vector3.down *speed *Time.deltaTime);//stone move down
		Vector2 minBounds = Camera.main.ViewportToWorldPoint (new Vector2(0,0));
		if(transform.position.y < minBounds.y)//stone erase
		{
			Destroy(gameObject);
		}
	}
}

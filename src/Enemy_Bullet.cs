/*
 * Moves down in its own local space at 5 units per second, or at 7 on four named levels or while
 * SpawnScript.newEnemy is set. It is destroyed on touching a Player or laser object, or on leaving
 * the view on any side.
 */
using UnityEngine;

public class Enemy_Bullet : MonoBehaviour 
{
	private float speed;

	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
	
		speed = 5f;
	}

	public void SetDirection()
	{
	}

	//Destroy this game object upon impact with the player or a laser
	void OnCollisionEnter2D(Collision2D coll)
	{	
		if (coll.gameObject.tag == "Player") 
		{
			Destroy (gameObject);
		}
		
		if (coll.gameObject.tag == "laser") 
		{
			Destroy (gameObject);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		
		if (Application.loadedLevelName == "Level 2" || 
			Application.loadedLevelName == "Level 5" ||
			Application.loadedLevelName == "Level 9" ||  
			Application.loadedLevelName == "Level 10") 
		{
			speed =  7f;
		}
		// Nothing sets speed back to 5 after Start, so a bullet that has reached 7 keeps it after
		// the flag clears.
		if (SpawnScript.newEnemy) 
		{
			Debug.Log("New enemy flag is true");
			speed = 7f;
		}
		
		gameObject.transform.Translate(Vector3.down * speed * Time.deltaTime);
		Vector2 botLeft = Camera.main.ViewportToWorldPoint (new Vector2 (0,0));
		Vector2 topRight = Camera.main.ViewportToWorldPoint (new Vector2 (1,1));
		
		if (transform.position.x < botLeft.x || transform.position.x > topRight.x || transform.position.y < botLeft.y || transform.position.y > topRight.y) 
		{
			Destroy (gameObject);
		}
	}
}

using UnityEngine;


public class enemy_bomb : MonoBehaviour {

	private float speed;

	/// <summary>
	/// This flag is static and shared by all bombs. healthScript reads and clears it, and each new
	/// bomb's Start resets it to false.
	/// </summary>
	public static bool enemyBombFlag;

	void Start(){


		speed = 3.0f;
		enemyBombFlag = false;

	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		//if the player gets hit a flag is triggered as well as the Destroy
		if(coll.gameObject.tag == "Player" || coll.gameObject.tag == "laser")
		{

			// It is set before Destroy, so the flag outlasts this bomb for healthScript to read.
			if(coll.gameObject.tag == "Player")
				enemyBombFlag = true;
			Destroy(this.gameObject);

		}

	}

	void Update(){

		//if its level 5,9, or 10 enemy bombs move at a faster speed
		if(Application.loadedLevelName == "Level 5" || Application.loadedLevelName == "Level 9" || Application.loadedLevelName == "Level 10")
		{
			// This runs every frame, so in these levels it overrides the 3.0 set in Start.
			speed = 4.0f;
		}

		transform.gameObject.transform.Translate (Vector3.down * speed * Time.deltaTime);

		// Viewport (0,0) is the bottom left corner, so its y is the lower edge of the screen.
		Vector2 screenBounds = Camera.main.ViewportToWorldPoint (new Vector2 (0, 0));

		//if spawns goes off the screen it gets destroyed
		if(transform.position.y < screenBounds.y)
		{
			Destroy (this.gameObject);
		}
	}


}

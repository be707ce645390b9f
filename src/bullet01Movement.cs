using UnityEngine;

public class bullet01Movement : MonoBehaviour {

	public float speed;

	private GameObject enemy;

	private GameObject bullet;

	void Awake()
	{
		// These are looked up once in Awake, so they point at whichever tagged objects existed
		// then, not at the object this bullet later hits.
		enemy = GameObject.FindGameObjectWithTag ("enemy");
		bullet = GameObject.FindGameObjectWithTag ("bullet");
	}

	void Start(){


		// Overrides any speed set in the Inspector.
		speed = 5.0f;



	}

	void OnCollisionEnter2D(Collision2D coll)
	{

		//if we shoot the enemy it gets destroyed
		if(coll.gameObject.tag == "enemy" || coll.gameObject.tag == "bullet")
		{
			Destroy(coll.gameObject);
			Destroy(gameObject);

		}

	}

	void Update(){

		transform.gameObject.transform.Translate (Vector3.up * speed * Time.deltaTime);

		// Viewport (1,1) is the top right corner, so its y is the upper edge of the screen in
		// world space.
		Vector2 screenBounds = Camera.main.ViewportToWorldPoint (new Vector2 (1, 1));

		//if the bullet goes off the screen it gets destroyed
		if(transform.position.y > screenBounds.y)
		{
			Destroy (this.gameObject);
		}
	}
}

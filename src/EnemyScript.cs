using UnityEngine;
using System.Collections;

/// <summary>
/// A falling enemy that counts the static kills to unlock power-ups, and takes extra mass
/// for a few frames after touching a Respawn-tagged object.
/// </summary>
public class EnemyScript : MonoBehaviour 
{
	public int speed;
	private GameObject shield;
	private GameObject laser;
	private GameObject bulletPower;
	private int score;
	private GameObject cam;
	/// <summary>
	/// Shared by all enemies. It is reset when the plane dies or when Big_Enemy raises its flag.
	/// </summary>
	public static int kills = 0;

	// Sprite code
	public Sprite[] spr = new Sprite[0];

	public int sprLimt;
	public float sprSpeed;

	private SpriteRenderer sprRend;
	public Collider2D airPlaneCollision;
	/// <summary>
	/// Static, so one enemy's Respawn contact starts a countdown that can be finished and cleared
	/// by whichever instance runs Update.
	/// </summary>
	private static bool upCollider;
	private static int count;

		void Awake()
	{
		shield = GameObject.Find ("ProtectionShield");
		laser = GameObject.FindWithTag ("laserPowerUp");
		bulletPower = GameObject.FindWithTag("bulletPowerUp");
		cam = GameObject.FindWithTag ("MainCamera");
				
		// Sprite code
		sprRend = GetComponent<SpriteRenderer> ();
	}
	
	// Use this for initialization
	void Start () 
	{
		score = 0;
		speed = 4;
		// Every new enemy clears the shared flag, which can cut short another enemy's countdown.
		upCollider = false;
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
			// kills increases after the hit has been scored. Each threshold below fires only when
			// kills equals it exactly: 25 turns on the shield, 60 the laser, and 100 the bullet
			// boost.
			kills++;

					if (kills == 25) {
							shield.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
							shield.gameObject.GetComponent<CircleCollider2D> ().enabled = true;
							shield.gameObject.GetComponent<ProtectionShield> ().enabled = true;
					}
					if (kills == 60) {
							laser.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
							laser.gameObject.GetComponent<BoxCollider2D> ().enabled = true;
							laser.gameObject.GetComponent<LaserPowerUp> ().enabled = true;
					}
					if (kills == 100) {
							bulletPower.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
							bulletPower.gameObject.GetComponent<BoxCollider2D> ().enabled = true;
							bulletPower.gameObject.GetComponent<BulletPowerUp> ().enabled = true;
					}
				}
						
						// Checked independently of the hit tags above.
						if (coll.gameObject.tag == "Respawn")
						{
							gameObject.GetComponent<Rigidbody2D> ().mass = 4f;
							upCollider = true;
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
			
	// Update is called once per frame
	void Update () 
		 	{
						// The first enemy to see the flag clears both kills and the flag.
						if (Big_Enemy.bigEnemyFlag) 
						{
							kills = 0;
							Big_Enemy.bigEnemyFlag = false;
						}
						if(upCollider)
						{
							// Counts frames summed across all instances, not per enemy; the mass
							// goes back to 0 on the 10th count.
							count++;

							if(count == 10)
							{
								Debug.Log("Up Collider is true and count: " + count);
								gameObject.GetComponent<Rigidbody2D> ().mass = 0f;
								count = 0;
								upCollider = false;
							}
						}
			
						gameObject.transform.Translate (Vector3.down * speed * Time.deltaTime);
						Vector2 botLeft = Camera.main.ViewportToWorldPoint (new Vector2 (0, 0));
						if (transform.position.y < botLeft.y) {
								Destroy (gameObject);
						}
				}
}

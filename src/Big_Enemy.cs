/*
 * Runs a boss enemy that falls until it touches an object tagged "Respawn", then sweeps sideways
 * while taking hits from the player and player bullets. Each hit adds score, lowers health and
 * shrinks the h01 health bar at each tenth of the starting health. At zero health it sets static
 * flags that stop BigEnemyGun and make Update save a level unlock once. It then plays a sprite
 * animation that ends by freezing time, showing the level-completed image and destroying the boss.
 * Start resets the shared statics fire, speed and nextLevel, since static values outlive a single
 * boss.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Big_Enemy : MonoBehaviour {

	public Sprite[] spr = new Sprite[0];

	/// <summary>
	/// Fall speed in units per second. Start sets it to 4, and touching Respawn sets it to 0, which
	/// is what switches Update into sweeping.
	/// </summary>
	public static int speed;

	//Attribute For The Bullet Delay
	private float nextUsage;

	/// <summary>
	/// Counts 0.2-second sweep ticks: 0–20 move right, 21–55 move left, 56–90 move right, then it
	/// jumps back to 21. Start does not reset it, so being static it carries over to a later boss.
	/// </summary>
	public static int sweepStep;

	private Collision2D col;

	SpriteRenderer sprite_renderer;

	GameObject h01;

	private string level;

	/// <summary>
	/// Starts at 1. Death sets it to 0, and Update saves the unlock and raises it back to 1, so the
	/// save runs once per death.
	/// </summary>
	private static int bigEnemyDestroyed = 1;

	public static bool bigEnemyFlag;

	/// <summary>
	/// Level 10 starts at 200 and loses 1 per hit; other levels start at 100.
	/// </summary>
	private int health = 100;
	/// <summary>
	/// Also serves as the interval between sweep ticks.
	/// </summary>
	private float delay = 0.2f; 	//Threshold For The Delay
	/// <summary>
	/// Sideways speed. Set to 0 on death so the sweep stops while the death animation plays.
	/// </summary>
	private float move = 5f;


	/// <summary>
	/// Running total of 5 per hit. The whole total, not the increment, is passed to AddScore, so
	/// the third hit passes 15.
	/// </summary>
	private int score;

	private GameObject cam;


	public static bool nextLevel;


	//Lightning bolt animation
	public int sprLimt;
	/// <summary>
	/// Seconds per animation frame. SprAnim sets it to 1 from frame 3 on.
	/// </summary>
	public float sprSpeed;
	SpriteRenderer sprRend;
	public Collider2D airPlaneCollision;



	private GameObject pause;
	private GameObject on;
	private GameObject off;
	private GameObject levelCompleted;

	//ENEMY ATTRIBUTES FOR THE GUNS

	public static int fire;

	void Awake(){
		h01 = GameObject.FindWithTag ("h01");
		cam = GameObject.FindWithTag("MainCamera");
		bigEnemyFlag = false;

		sprRend = GetComponent<SpriteRenderer> ();

		on = GameObject.FindWithTag ("on");
		off = GameObject.FindWithTag ("off");
		pause = GameObject.Find ("Pause");

		levelCompleted = GameObject.Find ("LevelCompleted");

	}
	// Use this for initialization
	void Start () {
		score = 0;
		fire = 0;

		speed = 4;
		nextUsage = Time.time + delay;
		nextLevel = false;

		// Level 10's boss gets double health. Levels 1 and 2 instead lose 2 per hit, so those
		// bosses die after 50 hits, Level 10 after 200, and the others after 100.
		if (Application.loadedLevelName == "Level 10") {
				health = 200;
		}
	}

	void OnCollisionEnter2D(Collision2D coll){

		if (coll.gameObject.tag == "Player" || coll.gameObject.tag == "bullet") {
			score = score + 5;
			cam.GetComponent<Cotroller>().AddScore(score);
				Debug.Log (health);

				// Level 10's bar steps at multiples of 20 from 180, other levels at multiples of
				// 10 from 90. Both lists use the same scale and position pairs, each step cutting
				// the width by 0.05 and shifting the bar left.
				if (Application.loadedLevelName == "Level 10") {
			health = health - 1;
			if (health == 180) {
					sprite_renderer = h01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.45f, 1f);
					sprite_renderer.transform.position = new Vector2 (-1.51f, 2.41f);
							}
			if (health == 160) {
					sprite_renderer = h01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.40f, 1f);
					sprite_renderer.transform.position = new Vector2 (-1.63f, 2.41f);
			}
			if (health == 140) {
					sprite_renderer = h01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.35f, 1f);
					sprite_renderer.transform.position = new Vector2 (-1.75f, 2.41f);
			}
			if (health == 120) {
					sprite_renderer = h01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.30f, 1f);
					sprite_renderer.transform.position = new Vector2 (-1.872f, 2.41f);
			}
			if (health == 100) {
					sprite_renderer = h01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.25f, 1f);
					sprite_renderer.transform.position = new Vector2 (-2.008f, 2.41f);
			}
			if (health == 80) {
					sprite_renderer = h01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.2f, 1f);
					sprite_renderer.transform.position = new Vector2 (-2.120f, 2.41f);
			}
			if (health == 60) {
					sprite_renderer = h01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.15f, 1f);
					sprite_renderer.transform.position = new Vector2 (-2.222f, 2.41f);
			}
			if (health == 40) {
					sprite_renderer = h01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.10f, 1f);
					sprite_renderer.transform.position = new Vector2 (-2.338f, 2.41f);
			}
			if (health == 20) {
					sprite_renderer = h01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.05f, 1f);
					sprite_renderer.transform.position = new Vector2 (-2.445f, 2.41f);
			}
	}else{
			// Losing 2 per hit from 100 keeps health even, so it still lands exactly on each
			// multiple of 10 and on 0.
			if (Application.loadedLevelName == "Level 1" || Application.loadedLevelName == "Level 2") {
				health = health - 2;
			} else {
				health = health - 1;
			}

			if (health == 90) {
				sprite_renderer = h01.GetComponent<SpriteRenderer> ();
				sprite_renderer.transform.localScale = new Vector2 (0.45f, 1f);
				sprite_renderer.transform.position = new Vector2 (-1.51f, 2.41f);
			}
			if (health == 80) {
				sprite_renderer = h01.GetComponent<SpriteRenderer> ();
				sprite_renderer.transform.localScale = new Vector2 (0.40f, 1f);
				sprite_renderer.transform.position = new Vector2 (-1.63f, 2.41f);
			}
			if (health == 70) {
				sprite_renderer = h01.GetComponent<SpriteRenderer> ();
				sprite_renderer.transform.localScale = new Vector2 (0.35f, 1f);
				sprite_renderer.transform.position = new Vector2 (-1.75f, 2.41f);
			}
			if (health == 60) {
				sprite_renderer = h01.GetComponent<SpriteRenderer> ();
				sprite_renderer.transform.localScale = new Vector2 (0.30f, 1f);
				sprite_renderer.transform.position = new Vector2 (-1.872f, 2.41f);
			}
			if (health == 50) {
				sprite_renderer = h01.GetComponent<SpriteRenderer> ();
				sprite_renderer.transform.localScale = new Vector2 (0.25f, 1f);
				sprite_renderer.transform.position = new Vector2 (-2.008f, 2.41f);
			}
			if (health == 40) {
				sprite_renderer = h01.GetComponent<SpriteRenderer> ();
				sprite_renderer.transform.localScale = new Vector2 (0.2f, 1f);
				sprite_renderer.transform.position = new Vector2 (-2.120f, 2.41f);
			}
			if (health == 30) {
				sprite_renderer = h01.GetComponent<SpriteRenderer> ();
				sprite_renderer.transform.localScale = new Vector2 (0.15f, 1f);
				sprite_renderer.transform.position = new Vector2 (-2.222f, 2.41f);
			}
			if (health == 20) {
				sprite_renderer = h01.GetComponent<SpriteRenderer> ();
				sprite_renderer.transform.localScale = new Vector2 (0.10f, 1f);
				sprite_renderer.transform.position = new Vector2 (-2.338f, 2.41f);
			}
			if (health == 10) {
				sprite_renderer = h01.GetComponent<SpriteRenderer> ();
				sprite_renderer.transform.localScale = new Vector2 (0.05f, 1f);
				sprite_renderer.transform.position = new Vector2 (-2.445f, 2.41f);
			}

		}
			// Exact equality: death triggers once when health reaches 0; later hits push it negative
			// and do not retrigger.
			if (health == 0) {

				// Setting this to 0 triggers the one-time unlock in Update, fire stops the guns,
				// move stops the sweep, and this object's AudioSource is switched on.
				bigEnemyDestroyed = 0;
				bigEnemyFlag = true;
				fire = 1;
				move = 0f;

				gameObject.GetComponent<AudioSource>().enabled = true;

				StartCoroutine(SprAnim());


			}
		}

	// Touching Respawn ends the descent. The collision is kept so Update can check its tag before
	// each sweep tick.
	if (coll.gameObject.tag == "Respawn") {
			speed = 0;
			col = coll;
		}
	}

	//Animates the lightning

	IEnumerator SprAnim() {

		while (true) {

			// The loop is inclusive, so spr needs at least sprLimt + 1 sprites. Frames 0–2 use the
			// inspector speed, and later frames hold for 1 second each.
			for (int i = 0; i <= sprLimt; i++) {
				if (i == 3) {
					sprSpeed = 1;
				}

				sprRend.sprite = spr [i];

				yield return new WaitForSeconds (sprSpeed);

			}

			// With time frozen, the camera's Cotroller, the Pause image and the on/off images are
			// turned off before the level-completed image is shown.
			Time.timeScale = 0f;
			level = Application.loadedLevelName;

			Debug.Log(level);

			cam.GetComponent<Cotroller> ().enabled = false;

			pause.GetComponent<Image> ().enabled = false;

			if(on != null)
			on.GetComponent<Image> ().enabled = false;

			if(off != null)
				off.GetComponent<Image> ().enabled = false;

			if (Application.loadedLevelName == "Level 10") {

				levelCompleted.GetComponent<Image> ().enabled = true;
				nextLevel = true;
			}else{
				levelCompleted.GetComponent<Image> ().enabled = true;
				nextLevel = true;
			}

			sprite_renderer = h01.GetComponent<SpriteRenderer> ();
			sprite_renderer.enabled = false;

			cam.GetComponent<AudioSource>().mute = true;




			// The object is destroyed at the end of this frame, which stops the coroutine before
			// the while loop can repeat.
			Destroy (gameObject);
			yield return new WaitForSeconds (0f);
		}

	}

	// Update is called once per frame
	void Update () {

		//The code makes object go down with -1, Up will be 1
		gameObject.transform.Translate(Vector3.down * speed * Time.deltaTime);

		// Movement happens in ticks every 0.2 seconds, not every frame, and each tick moves by
		// move times this frame's deltaTime. At 60 fps that is about 5 × 0.0167 ≈ 0.083 units.
		if ((speed == 0) && (Time.time > nextUsage))
		{
			nextUsage = Time.time + delay;

			if (col.gameObject.tag == "Respawn") {
			
				if (sweepStep <= 20) {
					gameObject.transform.Translate(Vector3.right * move * Time.deltaTime);
					sweepStep++;
				}
			
				if (sweepStep > 20 && sweepStep <= 55) {
					gameObject.transform.Translate (Vector3.left * move * Time.deltaTime);
					sweepStep++;
				}
			
				if (sweepStep > 55 && sweepStep <= 90) {
					gameObject.transform.Translate(Vector3.right * move * Time.deltaTime);
					sweepStep++;
				}
			
				// Resetting to 21 rather than 0 skips the first short rightward leg, so later
				// cycles swing 35 ticks left and 35 ticks right.
				if (sweepStep > 90) {
					sweepStep = 21;
				}

		}

		}

		// Setting healthScript.bigEnemy to 1 removes the boss. It is cleared here first so the
		// signal does not stay set.
		if (healthScript.bigEnemy == 1) {
			healthScript.bigEnemy = 0;
			Destroy (gameObject);
		}

		// Levels 1 to 9 each write their own PlayerPrefs key, with the level number as the value.
		// Level 10 and any other scene write nothing.
		if (bigEnemyDestroyed == 0) {
			Debug.Log ("Big enemy is destroyed");
			if (Application.loadedLevelName == "Level 1") {
				Debug.Log ("Level Two Lock is working");
				PlayerPrefs.SetInt ("levelOne", 1);
			} else if (Application.loadedLevelName == "Level 2") {
				Debug.Log ("Level Three Lock is working");
				PlayerPrefs.SetInt ("levelTwo", 2);
			} else if (Application.loadedLevelName == "Level 3") {
				Debug.Log ("Level Four Lock is working");
				PlayerPrefs.SetInt ("levelThree", 3);
			} else if (Application.loadedLevelName == "Level 4") {
				Debug.Log ("Level Five Lock is working");
				PlayerPrefs.SetInt ("levelFour", 4);
			} else if (Application.loadedLevelName == "Level 5") {
				Debug.Log ("Level Six Lock is working");
				PlayerPrefs.SetInt ("levelFive", 5);
			} else if (Application.loadedLevelName == "Level 6") {
				Debug.Log ("Level Seven Lock is working");
				PlayerPrefs.SetInt ("levelSix", 6);
			} else if (Application.loadedLevelName == "Level 7") {
				Debug.Log ("Level Eight Lock is working");
				PlayerPrefs.SetInt ("levelSeven", 7);
			} else if (Application.loadedLevelName == "Level 8") {
				Debug.Log ("Level Nine Lock is working");
				PlayerPrefs.SetInt ("levelEight", 8);
			} else if (Application.loadedLevelName == "Level 9") {
				Debug.Log ("Level Ten Lock is working");
				PlayerPrefs.SetInt ("levelNine", 9);
			}

			bigEnemyDestroyed = bigEnemyDestroyed + 1;
		}

	}
}

/*
 * Tracks the player's health and drives its on-screen bar, shield power-up and game-over screen.
 * Each collision with an enemy-tagged object takes one point, plus a second point when enemy_bomb
 * has raised its static flag, and every two points lost shrinks bar01 by one step. At zero health
 * the player object is destroyed, time is frozen, the end-of-game UI is shown and the five basic
 * spawners are disabled. While ProtectionShield.powerupFlag is set, Update holds health at its
 * value from when the shield began and shows a ten-second countdown; at the end it restores the
 * sprite colour and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class healthScript : MonoBehaviour {

	private int Health;

	private int count;

	private GameObject cam;

	private GameObject bar01;

	/// <summary>
	/// Shared static value that is set to 1 on game over; Start resets it to 0.
	/// </summary>
	public static int bigEnemy;

	private int barStep;

	private SpriteRenderer sprite_renderer;

	Color startColor;

	private GameObject shield;

	public GameObject on;

	public GameObject off;

	/// <summary>
	/// Stays 0 until a shield turns on, so currentHealth is captured once for each shield.
	/// </summary>
	int shieldStarted;

	public Text powerUpTime;

	/// <summary>
	/// Health captured when a shield begins; it is written back every frame while the shield lasts.
	/// </summary>
	int currentHealth;

	/// <summary>
	/// Seconds left on the current shield; time holds the whole number shown on screen.
	/// </summary>
	float timeLeft = 10f;

	string remainingTime = "Time Left: ";

	int time = 10;

	private GameObject powerUpTimer;

	private GameObject timer;

	private GameObject gameover;

	private GameObject finalScore;

	public GameObject restart;

	public GameObject endGame;

	private GameObject endScore;

	private GameObject pause;

	private GameObject laser;

	private GameObject laserPowerUp;

	private GameObject bulletPowerUp;

	private GameObject protectionShield;

	private GameObject scoreCard;

	private GameObject score;

	private GameObject spawn01;

	private GameObject spawn02;

	private GameObject spawn03;

	private GameObject spawn04;

	private GameObject spawn05;

	private GameObject h01;

	void Awake(){

		//Finds all of the objects in play frequently used
		bar01 = GameObject.FindWithTag ("bar01");
		cam = GameObject.FindWithTag ("MainCamera");
		shield = GameObject.Find ("ProtectionShield");
		powerUpTimer = GameObject.Find("PowerUpTimer");
		timer = GameObject.Find ("Timer");
		gameover = GameObject.Find ("GameOver");
		finalScore = GameObject.Find ("FinalScore");
		endScore = GameObject.Find ("EndScore");
		pause = GameObject.Find ("Pause");
		laser = GameObject.Find ("Laser");
		laserPowerUp = GameObject.Find ("LaserPowerUp");
		bulletPowerUp = GameObject.Find ("BulletPowerUp");
		protectionShield = GameObject.Find ("ProtectionShield");
		scoreCard = GameObject.Find ("Score Card");
		score = GameObject.Find ("Score");
		spawn01 = GameObject.FindWithTag ("spawn01");
		spawn02 = GameObject.FindWithTag ("spawn02");
		spawn03 = GameObject.FindWithTag ("spawn03");
		spawn04 = GameObject.FindWithTag ("spawn04");
		spawn05 = GameObject.FindWithTag ("spawn05");
		h01 = GameObject.FindWithTag ("h01");
	}

	// Use this for initialization
	void Start () {
		// Health runs from 10, and count marks the next value at which the bar shrinks (8, 6, 4,
		// 2, 0). barStep picks which step of the bar to show, 1 to 5.
		Health = 10;
		count = 8;
		barStep = 1;
		startColor = GetComponent<SpriteRenderer> ().color;
		bigEnemy = 0;
	}

	//when the player hits these object their health lowers
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "enemy"){

			// Health drops one point at a time and is compared with count after each drop, so even
			// the double hit below cannot step past a bar threshold. For example, from 10 a second
			// hit gives 8, which equals count, so step 1 is shown and count moves to 6.
			Health -=  1;
			print (Health);

			//health bar lowers
			if (Health == count) {
				// Each step narrows bar01 and moves its centre further left as it narrows; step 5,
				// reached at 0 health, hides the bar.
				if (barStep == 1) {
					sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.4f, 1);
					sprite_renderer.transform.position = new Vector2 (-1.63f, 2.93f);
				}
				if (barStep == 2) {
					sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.3f, 1);
					sprite_renderer.transform.position = new Vector2 (-1.85f, 2.93f);
				}
				if (barStep == 3) {
					sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.2f, 1);
					sprite_renderer.transform.position = new Vector2 (-2.07f, 2.93f);
				}
				if (barStep == 4) {
					sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
					sprite_renderer.transform.localScale = new Vector2 (0.1f, 1);
					sprite_renderer.transform.position = new Vector2 (-2.308f, 2.93f);
				}
				if(barStep == 5){
					sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
					sprite_renderer.enabled = false;
				}

			barStep += 1;
			count = count - 2;
			}

			//creates flags that only if the player is hit by a bullet or bomb in that cycle
			//is the player damaged
			if(enemy_bomb.enemyBombFlag){

			// The bomb flag is raised by enemy_bomb on contact with the Player and costs one extra
			// point here. It is cleared after use, so later enemy hits cost one point until
			// another bomb sets it.
			Health -= 1;

				if (Health == count) {
					if (barStep == 1) {
						sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
						sprite_renderer.transform.localScale = new Vector2 (0.4f, 1);
						sprite_renderer.transform.position = new Vector2 (-1.63f, 2.93f);
					}
					if (barStep == 2) {
						sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
						sprite_renderer.transform.localScale = new Vector2 (0.3f, 1);
						sprite_renderer.transform.position = new Vector2 (-1.85f, 2.93f);
					}
					if (barStep == 3) {
						sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
						sprite_renderer.transform.localScale = new Vector2 (0.2f, 1);
						sprite_renderer.transform.position = new Vector2 (-2.07f, 2.93f);
					}
					if (barStep == 4) {
						sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
						sprite_renderer.transform.localScale = new Vector2 (0.1f, 1);
						sprite_renderer.transform.position = new Vector2 (-2.308f, 2.93f);
					}
					if (barStep == 5) {
						sprite_renderer = bar01.GetComponent<SpriteRenderer> ();
						sprite_renderer.enabled = false;
					}
			
					barStep += 1;
					count = count - 2;

				}
				enemy_bomb.enemyBombFlag = false;
			}

			//when player loses they get a game over screen
			if(Health <= 0){

				Destroy(this.gameObject);
				// Setting timeScale to 0 stops time-based motion and timers, freezing play behind
				// the game-over screen.
				Time.timeScale = 0;
				cam.GetComponent<AudioSource>().mute = true;
				gameover.GetComponent<Image>().enabled = true;
				endScore.GetComponent<Text>().enabled = true;
				finalScore.GetComponent<Image>().enabled = true;
				restart.SetActive(true);
				endGame.SetActive(true);
				pause.GetComponent<Image>().enabled = false;

				// Hides whichever of the on and off objects does not match the saved sound
				// setting, leaving the other one visible.
				if(mainmenuCode.sound == false){
					on.SetActive(false);
				}
				if(mainmenuCode.sound == true){
					off.SetActive(false);
				}

				// The power-up objects may already be gone from the scene, so each is checked
				// before its sprite is hidden.
				if(laser != null){
					laser.GetComponent<SpriteRenderer>().enabled = false;
				}

				if(laserPowerUp != null){
					laserPowerUp.GetComponent<SpriteRenderer>().enabled = false;
				}

				if(bulletPowerUp != null){
					bulletPowerUp.GetComponent<SpriteRenderer>().enabled = false;
				}

				if(protectionShield != null){
					protectionShield.GetComponent<SpriteRenderer>().enabled = false;
				}

				scoreCard.GetComponent<Image>().enabled = false;
				score.GetComponent<Text>().enabled = false;

				// Disabling SpawnScript stops its Update countdown, so these spawners cannot
				// switch on the boss spawner. Their coroutines are not stopped by this, but with
				// timeScale at 0 their WaitForSeconds pauses do not elapse.
				spawn01.GetComponent<SpawnScript>().enabled = false;
				spawn02.GetComponent<SpawnScript>().enabled = false;
				spawn03.GetComponent<SpawnScript>().enabled = false;
				spawn04.GetComponent<SpawnScript>().enabled = false;
				spawn05.GetComponent<SpawnScript>().enabled = false;

				bigEnemy = 1;

				h01.GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}

	//Method to begin the powerup
	void Update(){

		if (ProtectionShield.powerupFlag) {

			//keeps track of the current health
			if(shieldStarted == 0){
				currentHealth = Health;
			}

			shieldStarted = 1;

			//controls the timer
			timeLeft -= Time.deltaTime;

			//sets a color to the player when powered up
			if(timeLeft > 0){
				GetComponent<SpriteRenderer>().color = Color.green;
				// Writing the captured value back every frame undoes any points lost while the
				// shield is up.
				Health = currentHealth;
				powerUpTimer.GetComponent<Image> ().enabled = true;
				timer.GetComponent<Text> ().enabled = true;


				//outputs the time
				if (timeLeft < 10 && timeLeft >= 9) {
					// Bands round timeLeft up to a whole second: from 10 down to 9 the starting
					// value of time shows as 10, and timeLeft 7.4 falls in the 7 to 8 band,
					// showing 'Time Left: 8'.
					powerUpTime.text = remainingTime + time;
				}
				if (timeLeft < 9 && timeLeft >= 8) {
					time = 9;
					powerUpTime.text = remainingTime + time;

				}
				if (timeLeft < 8 && timeLeft >= 7) {
					time = 8;
					powerUpTime.text = remainingTime + time;

				}
				if (timeLeft < 7 && timeLeft >= 6) {
					time = 7;
					powerUpTime.text = remainingTime + time;
				}
				if (timeLeft < 6 && timeLeft >= 5) {
					time = 6;
					powerUpTime.text = remainingTime + time;
				}
				if (timeLeft < 5 && timeLeft >= 4) {
					time = 5;
					powerUpTime.text = remainingTime + time;
				}
				if (timeLeft < 4 && timeLeft >= 3) {
					time = 4;
					powerUpTime.text = remainingTime + time;
				}
				if (timeLeft < 3 && timeLeft >= 2) {
					time = 3;
					powerUpTime.text = remainingTime + time;
				}
				if (timeLeft < 2 && timeLeft >= 1) {
					time = 2;
					powerUpTime.text = remainingTime + time;
				}
				if (timeLeft < 1 && timeLeft > 0) {
					time = 1;
					powerUpTime.text = remainingTime + time;
				}
			}

			//when the time is over the character returns to normal
			if(timeLeft <= 0){
				timer.GetComponent<Text> ().enabled = false;
				powerUpTimer.GetComponent<Image> ().enabled = false;
				GetComponent<SpriteRenderer> ().color = startColor;
				// Clearing the static flag ends this block until a ProtectionShield sets it again.
				ProtectionShield.powerupFlag = false;
				// Ready for the next shield: a full ten seconds and the health at its pickup.
				timeLeft = 10f;
				time = 10;
				shieldStarted = 0;
				// The shield object is destroyed only once it has fallen below the bottom edge of
				// the camera view; otherwise it is left in place.
				Vector2 screenBounds = Camera.main.ViewportToWorldPoint (new Vector2 (0, 0));

				if(shield != null && shield.transform.position.y < screenBounds.y){
					Destroy (shield);
				}
			}

		}
	}

}

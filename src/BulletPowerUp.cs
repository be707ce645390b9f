/*
 * Drives a falling power-up pickup. On player contact it sets the static bulletPowerUpFlag, then
 * counts down a shared 60-second timer and shows it as ten on-screen steps. The pickup hides its
 * sprite and collider instead of being destroyed, so its Update keeps running the countdown while
 * it falls.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletPowerUp : MonoBehaviour {

	private int speed;

	public static bool bulletPowerUpFlag;
	private int time = 10;
	private string remainingTime = "Time Left: ";
	public Text powerUpTime;
	private GameObject powerUpTimer;
	private GameObject timer;


	/// <summary>
	/// Static, so all power-ups share it. Nothing in this class resets it, so once it runs out the
	/// countdown block no longer runs for later pickups.
	/// </summary>
	public static float timeLeft = 60f;
	// Use this for initialization


	void Awake(){

		bulletPowerUpFlag = false;

		powerUpTimer = GameObject.Find ("PowerUpTimer");
		timer = GameObject.Find ("Timer");
	}
	void Start () {
		speed = 4;
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Player") {
			gameObject.GetComponent<AudioSource>().enabled = true;
			bulletPowerUpFlag = true;
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			// Disabling the collider stops this object from being picked up again.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Translate(Vector3.down * speed * Time.deltaTime);
		gameObject.transform.Rotate(0, 0, 0);

		if (bulletPowerUpFlag == true && timeLeft > 0) {
			//Count down time left, once a frame
			timeLeft -= Time.deltaTime;
			timer.GetComponent<Text> ().enabled = true;
			powerUpTimer.GetComponent<Image>().enabled = true;

			// Each displayed number covers 6 seconds of timeLeft. For example, 47.3 falls in [42,
			// 48) and shows "Time Left: 8". Once timeLeft reaches 0 the block stops, leaving the
			// last text and the timer images visible.
			if (timeLeft < 60f && timeLeft >= 54f) {
				powerUpTime.text = remainingTime + time;
			}
			if (timeLeft < 54f && timeLeft >= 48f) {
				time = 9;
				powerUpTime.text = remainingTime + time;
			}
			if (timeLeft < 48f && timeLeft >= 42f) {
				time = 8;
				powerUpTime.text = remainingTime + time;
			}
			if (timeLeft < 42f && timeLeft >= 36f) {
				time = 7;
				powerUpTime.text = remainingTime + time;
			}
			if (timeLeft < 36f && timeLeft >= 30f) {
				time = 6;
				powerUpTime.text = remainingTime + time;
			}
			if (timeLeft < 30f && timeLeft >= 24f) {
				time = 5;
				powerUpTime.text = remainingTime + time;
			}
			if (timeLeft < 24f && timeLeft >= 18f) {
				time = 4;
				powerUpTime.text = remainingTime + time;
			}
			if (timeLeft < 18f && timeLeft >= 12f) {
				time = 3;
				powerUpTime.text = remainingTime + time;
			}
			if (timeLeft < 12f && timeLeft >= 6f) {
				time = 2;
				powerUpTime.text = remainingTime + time;
			}
			if (timeLeft < 6f && timeLeft > 0f) {
				time = 1;
				powerUpTime.text = remainingTime + time;
			}
		}
	}
}

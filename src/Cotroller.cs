/*
 * Per-frame control of the player's plane, keyed by the static mainmenuCode.ship and
 * mainmenuCode.setController values. Update runs seven near-identical blocks, one per ship index,
 * and they all share the nextUsage timer and the rightflag and leftflag inputs. Other scripts find
 * this component on the main camera and call AddScore, which goes through UpdateScore to refresh
 * both texts and write any new best to PlayerPrefs. The static score and highScore outlive this
 * instance, so they carry over when the component is created again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives whichever plane index mainmenuCode.ship selects: enables it, keeps the screen awake,
/// moves it by tilt or buttons, and fires two bullets every delay seconds. It also holds the
/// running score and the saved best score.
/// </summary>
public class Cotroller : MonoBehaviour {
	
	public GameObject airPlane;
	public GameObject airPlane1;
	public GameObject airPlane3;
	public GameObject airPlane4;
	public GameObject airPlane5;
	public GameObject airPlane6;
	public GameObject airPlane7;
	/// <summary>
	/// Static and not reset in Start; here it is set back to 0 only in the Update else branches,
	/// which run once the selected plane is gone.
	/// </summary>
	public static int score = 0;
	/// <summary>
	/// In tilt mode acceleration.x is divided by speed, so speed 8 and a full tilt of 1 move 0.125
	/// units per frame. In button mode speed / 2 is integer division, so speed 5 gives 2 units per
	/// second.
	/// </summary>
	public int speed;
	private bool rightflag;
	private bool leftflag; 
	public GameObject Player_Bullet;
	public GameObject Player_Bullet_01;
	public GameObject BulletPosition01;
	public GameObject BulletPosition02;
	public GameObject airPlane1BulletPosition01;
	public GameObject airPlane1BulletPosition02;
	public GameObject airPlane3BulletPosition01;
	public GameObject airPlane3BulletPosition02;
	public GameObject airPlane4BulletPosition01;
	public GameObject airPlane4BulletPosition02;
	public GameObject airPlane5BulletPosition01;
	public GameObject airPlane5BulletPosition02;
	public GameObject airPlane6BulletPosition01;
	public GameObject airPlane6BulletPosition02;
	public GameObject airPlane7BulletPosition01;
	public GameObject airPlane7BulletPosition02;
	/// <summary>
	/// Smallest gap in seconds between volleys. nextUsage holds the Time.time after which the next
	/// volley may fire.
	/// </summary>
	private float delay = 0.2f;
	private float nextUsage;
	public Text scoreText;
	public static int highScore;
	public Text finalScoreText;
	/// <summary>
	/// PlayerPrefs key under which the best score is stored and read.
	/// </summary>
	private string highScoreKey = "High Score: ";


	void Start () 
	{
		// A missing key yields 0, so a first run starts with a best of 0.
		highScore = PlayerPrefs.GetInt (highScoreKey, 0);

		UpdateScore ();

		// Holds back the first volley until delay seconds after Start.
		nextUsage = Time.time + delay;

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Ship 0 maps to airPlane1 and ship 1 to airPlane, and ships 2 to 6 map to airPlane3 to
		// airPlane7.
		if (mainmenuCode.ship== 0) {

						// A destroyed plane compares equal to null under Unity's object rules, so
						// the else branch zeros score and kills on every frame while it stays
						// gone.
						if (airPlane1 != null) {
								airPlane1.SetActive (true);
								Screen.sleepTimeout = SleepTimeout.NeverSleep;
								if (mainmenuCode.setController == 0) {
										// The step is applied per frame, not scaled by deltaTime,
										// so the distance per second rises with frame rate.
										airPlane1.transform.Translate (Input.acceleration.x / speed, 0, 0);
								}

								if (mainmenuCode.setController == 1) {
										if (rightflag == true) {
												// If both flags are set, the right and left moves
												// cancel out.
												airPlane1.transform.Translate (Vector3.right * (speed / 2) * Time.deltaTime);
										}
			
										if (leftflag == true) {
												airPlane1.transform.Translate (Vector3.left * (speed / 2) * Time.deltaTime);
										}
								}

								// nextUsage is reset from the current Time.time rather than by
								// adding delay, so a long frame never fires a catch-up burst.
								if (Time.time > nextUsage) {
				
										nextUsage = Time.time + delay;
										GameObject bullet01 = Instantiate (Player_Bullet);
										bullet01.transform.position = airPlane1BulletPosition01.transform.position;

										GameObject bullet02 = Instantiate (Player_Bullet_01);
										bullet02.transform.position = airPlane1BulletPosition02.transform.position;
				
								}
						} else {
								// UpdateScore is not called here, so the texts keep their last
								// values while score is 0.
								score = 0;
								EnemyScript.kills = 0;
						}
				}

			if (mainmenuCode.ship== 1) {
				
				if (airPlane != null) 
				{
					airPlane.SetActive (true);
					Screen.sleepTimeout = SleepTimeout.NeverSleep;
					if (mainmenuCode.setController == 0) {
						airPlane.transform.Translate (Input.acceleration.x / speed, 0, 0);
					}
					
					if (mainmenuCode.setController == 1) {
						if (rightflag == true) {
							airPlane.transform.Translate (Vector3.right * (speed / 2) * Time.deltaTime);
						}
						
						if (leftflag == true) {
							airPlane.transform.Translate (Vector3.left * (speed / 2) * Time.deltaTime);
						}
					}

				if (Time.time > nextUsage) 
				{
					nextUsage = Time.time + delay;
					GameObject bullet03 = Instantiate (Player_Bullet);
					bullet03.transform.position = BulletPosition01.transform.position;
					
					GameObject bullet04 = Instantiate (Player_Bullet_01);
					bullet04.transform.position = BulletPosition02.transform.position;
				}
			} else {
				score = 0;
				EnemyScript.kills = 0;
			}
		}

		// Ships 2 to 6 repeat the same steps, so a change to movement or firing has to be made in
		// all seven blocks.
		if (mainmenuCode.ship== 2) {
			if (airPlane3 != null) {
				airPlane3.SetActive (true);
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				if (mainmenuCode.setController == 0) {
					airPlane3.transform.Translate (Input.acceleration.x / speed, 0, 0);
				}
				
				if (mainmenuCode.setController == 1) {
					if (rightflag == true) {
						airPlane3.transform.Translate (Vector3.right * (speed / 2) * Time.deltaTime);
					}
					
					if (leftflag == true) {
						airPlane3.transform.Translate (Vector3.left * (speed / 2) * Time.deltaTime);
					}
				}
				
				if (Time.time > nextUsage) {
					
					nextUsage = Time.time + delay;
					GameObject bullet06 = Instantiate (Player_Bullet);
					bullet06.transform.position = airPlane3BulletPosition01.transform.position;
					
					GameObject bullet07 = Instantiate (Player_Bullet_01);
					bullet07.transform.position = airPlane3BulletPosition02.transform.position;
					
				}
			} else {
				score = 0;
				EnemyScript.kills = 0;
			}
		}

		if (mainmenuCode.ship== 3) {
			if (airPlane4 != null) {
				airPlane4.SetActive (true);
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				if (mainmenuCode.setController == 0) {
					airPlane4.transform.Translate (Input.acceleration.x / speed, 0, 0);
				}
				
				if (mainmenuCode.setController == 1) {
					if (rightflag == true) {
						airPlane4.transform.Translate (Vector3.right * (speed / 2) * Time.deltaTime);
					}
					
					if (leftflag == true) {
						airPlane4.transform.Translate (Vector3.left * (speed / 2) * Time.deltaTime);
					}
				}
				
				if (Time.time > nextUsage) {
					
					nextUsage = Time.time + delay;
					GameObject bullet08 = Instantiate (Player_Bullet);
					bullet08.transform.position = airPlane4BulletPosition01.transform.position;
					
					GameObject bullet09 = Instantiate (Player_Bullet_01);
					bullet09.transform.position = airPlane4BulletPosition02.transform.position;
					
				}
			} else {
				score = 0;
				EnemyScript.kills = 0;
			}
		}

		if (mainmenuCode.ship== 4) {
			if (airPlane5 != null) {
				airPlane5.SetActive (true);
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				if (mainmenuCode.setController == 0) {
					airPlane5.transform.Translate (Input.acceleration.x / speed, 0, 0);
				}
				
				if (mainmenuCode.setController == 1) {
					if (rightflag == true) {
						airPlane5.transform.Translate (Vector3.right * (speed / 2) * Time.deltaTime);
					}
					
					if (leftflag == true) {
						airPlane5.transform.Translate (Vector3.left * (speed / 2) * Time.deltaTime);
					}
				}
				
				if (Time.time > nextUsage) {
					
					nextUsage = Time.time + delay;
					GameObject bullet010 = Instantiate (Player_Bullet);
					bullet010.transform.position = airPlane5BulletPosition01.transform.position;
					
					GameObject bullet011 = Instantiate (Player_Bullet_01);
					bullet011.transform.position = airPlane5BulletPosition02.transform.position;
					
				}
			} else {
				score = 0;
				EnemyScript.kills = 0;
			}
		}

		if (mainmenuCode.ship== 5) {
			if (airPlane6 != null) {
				airPlane6.SetActive (true);
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				if (mainmenuCode.setController == 0) {
					airPlane6.transform.Translate (Input.acceleration.x / speed, 0, 0);
				}
				
				if (mainmenuCode.setController == 1) {
					if (rightflag == true) {
						airPlane6.transform.Translate (Vector3.right * (speed / 2) * Time.deltaTime);
					}
					
					if (leftflag == true) {
						airPlane6.transform.Translate (Vector3.left * (speed / 2) * Time.deltaTime);
					}
				}
				
				if (Time.time > nextUsage) {
					
					nextUsage = Time.time + delay;
					GameObject bullet012 = Instantiate (Player_Bullet);
					bullet012.transform.position = airPlane6BulletPosition01.transform.position;
					
					GameObject bullet013 = Instantiate (Player_Bullet_01);
					bullet013.transform.position = airPlane6BulletPosition02.transform.position;
					
				}
			} else {
				score = 0;
				EnemyScript.kills = 0;
			}
		}

		if (mainmenuCode.ship== 6) {
			if (airPlane7 != null) {
				airPlane7.SetActive (true);
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				if (mainmenuCode.setController == 0) {
					airPlane7.transform.Translate (Input.acceleration.x / speed, 0, 0);
				}
				
				if (mainmenuCode.setController == 1) {
					if (rightflag == true) {
						airPlane7.transform.Translate (Vector3.right * (speed / 2) * Time.deltaTime);
					}
					
					if (leftflag == true) {
						airPlane7.transform.Translate (Vector3.left * (speed / 2) * Time.deltaTime);
					}
				}
				
				if (Time.time > nextUsage) {
					
					nextUsage = Time.time + delay;
					GameObject bullet014 = Instantiate (Player_Bullet);
					bullet014.transform.position = airPlane7BulletPosition01.transform.position;
					
					GameObject bullet015 = Instantiate (Player_Bullet_01);
					bullet015.transform.position = airPlane7BulletPosition02.transform.position;
					
				}
			} else {
				score = 0;
				EnemyScript.kills = 0;
			}
		}
	}

	/// <summary>
	/// Any value is added as given, then the texts refresh: score 40 plus 5 shows "Score: 45".
	/// </summary>
	public void AddScore(int newScoreValue)
	{
		score += newScoreValue;
		UpdateScore ();
	}

	void UpdateScore()
	{
		scoreText.text = "Score: " + score.ToString ();
		finalScoreText.text = score.ToString ();
		// The test is strictly greater, so tying the best writes nothing. With a best of 40,
		// reaching 45 saves 45 at once, and Save runs on every new best.
		if (score > highScore) {
						highScore = score;
						PlayerPrefs.SetInt (highScoreKey, highScore);
						PlayerPrefs.Save ();
				}
	}
	/// <summary>
	/// These set the flag that button mode reads: movement lasts from the true call until the false
	/// call, and only while setController is 1.
	/// </summary>
	public void Righttrue()
	{	
		rightflag = true ;
	}
	
	public void Rightfalse()
	{
		rightflag = false ;
	}
	
	
	/// <summary>
	/// The flags are never cleared when setController changes, so a flag left set moves the plane
	/// again once button mode returns.
	/// </summary>
	public void lefttrue()
	{
		leftflag = true ;
	}
	
	public void leftfalse()
	{
		leftflag = false ;
	}
}

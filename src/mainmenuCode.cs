/*
 * Runs the main menu scene. Awake looks up the menu's objects by name once. Each button handler
 * then hides the shared row of main-menu buttons and shows one sub-screen: high score, ship
 * picker, controller choice, armory or exit panel. Hidden buttons are never re-shown in place;
 * leaving a sub-screen loads a scene (Back, Done, a controller choice, or no), which rebuilds the
 * menu. The static fields ship, setController and sound carry the player's choices across scene
 * loads, and the high score is kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenuCode : MonoBehaviour {

	/// <summary>
	/// Filled by GameObject.Find in Awake, which only finds active objects, so each of these must
	/// be active when the scene loads or its field stays null.
	/// </summary>
	private GameObject playButton;
	private GameObject highScoreButton;
	private GameObject selectShips;
	private GameObject controller;
	/// <summary>
	/// Assigned in the Inspector rather than found by name; Controller() switches them on with
	/// SetActive, so they may start inactive.
	/// </summary>
	public GameObject tiltController;
	public GameObject touchController;
	private GameObject exit;
	private GameObject Score;
	private GameObject back;
	public Text highScoreText;
	/// <summary>
	/// Best score known to this menu: loaded from PlayerPrefs in Start and raised in HighScore.
	/// </summary>
	private int score;
    /// <summary>
    /// Sound toggle pair with one shown at a time: off is shown while sound is on, and on is shown
    /// while muted.
    /// </summary>
    public GameObject on;
    public GameObject off;
    /// <summary>
    /// Static, so the mute choice outlives scene loads and is read by pauseScript; its true initial
    /// value applies only once per run.
    /// </summary>
    public static bool sound = true;
	private GameObject hud;
	private GameObject done;
	private GameObject ship1;
	private GameObject ship2;
	private GameObject ship3;
	private GameObject ship4;
	private GameObject ship5;
	private GameObject ship6;
	private GameObject ship7;
	private GameObject next;
	private GameObject previous;
	private GameObject powerUps;
	private GameObject shieldPowerUp;
	private GameObject laserPowerUp;
	private GameObject bulletPowerUp;
	private GameObject armoryBar;
	private GameObject spaceShipsBar;
	private GameObject controllerBar;
	private GameObject highScoreMenu;
	private GameObject highScoreImage;
	/// <summary>
	/// Index 0..6 of the chosen ship, matching ship1..ship7; static, so it survives the loads done
	/// by Done and Back.
	/// </summary>
	public static int ship;
	/// <summary>
	/// 0 for tilt and 1 for touch, set just before Main loads; static so the value survives the
	/// load.
	/// </summary>
	public static int setController;
	/// <summary>
	/// Snapshot of ship taken in Start; Back copies it back after SelectShips has reset ship to 0.
	/// </summary>
	private static int duplicateShip;
	/// <summary>
	/// PlayerPrefs key for the saved best score; changing the string leaves scores saved under the
	/// old key unread.
	/// </summary>
	private string highScoreKey = "High Score: ";

	public GameObject exitPanel;
	public GameObject moreGamesButton;
	public GameObject rateUsButton;
	
	void Awake()
	{
		// Matching is by object name, so renaming any of these objects leaves its field null, and
		// the first handler that touches it throws NullReferenceException.
		playButton = GameObject.Find ("Play");
		highScoreButton = GameObject.Find ("High Score");
		selectShips = GameObject.Find ("Select Ships");
		controller = GameObject.Find ("Controller");
		exit = GameObject.Find ("Exit");
		Score = GameObject.Find ("Score");
		back = GameObject.Find ("Back");
		hud = GameObject.Find ("Hud");
		done = GameObject.Find ("Done");
		ship1 = GameObject.Find ("Ship1");
		ship2 = GameObject.Find ("Ship2");
		ship3 = GameObject.Find ("Ship3");
		ship4 = GameObject.Find ("Ship4");
		ship5 = GameObject.Find ("Ship5");
		ship6 = GameObject.Find ("Ship6");
		ship7 = GameObject.Find ("Ship7");
		next = GameObject.Find ("Next");
		previous = GameObject.Find ("Previous");
		powerUps = GameObject.Find ("PowerUps");
		shieldPowerUp = GameObject.Find ("ShieldPowerUp");
		laserPowerUp = GameObject.Find ("LaserPowerUp");
		bulletPowerUp = GameObject.Find ("BulletPowerUp");
		armoryBar = GameObject.Find ("ArmoryBar");
		spaceShipsBar = GameObject.Find ("Spaceship Bar");
		controllerBar = GameObject.Find ("Controller Bar");
		highScoreMenu = GameObject.Find ("HighScore Menu");
		highScoreImage = GameObject.Find ("HighScore Image");
	}

	void Start () 
	{
	    // Falls back to 0 when no score has been saved yet.
	    score = PlayerPrefs.GetInt(highScoreKey, 0);
        // Only one of the pair is activated, matching the current sound state; the other keeps
        // whatever state the scene gave it.
        if (sound)
        {
            off.SetActive(true);
        }
        if (!sound)
        {
            on.SetActive(true);
        }
		// Start runs on every load of this scene, so this holds the ship left in place by the last
		// Done or Back, before SelectShips zeroes ship.
		duplicateShip = ship;
	}
	
	void Update () 
	{

	}

	public void play()
	{
		Application.LoadLevel ("levelselection");
	}

	public void HighScore()
	{
		// The same hiding block appears in SelectShips, Controller, PowerUps and Exit, so a new
		// main-menu button must be added to all five.
		playButton.SetActive (false);
		highScoreButton.SetActive (false);
		selectShips.SetActive (false);
		controller.SetActive (false);
		powerUps.SetActive (false);
		exit.SetActive (false);
		if(on != null)
		{
		on.SetActive (false);
		}
		if(off != null)
		{
		off.SetActive (false);
		}
		moreGamesButton.SetActive (false);
		rateUsButton.SetActive (false);

		// Sub-screen parts are shown by enabling their Text/Image components rather than
		// activating their objects, so the objects stay active and Find can still reach them.
		Score.GetComponent<Text> ().enabled = true;
		back.GetComponent<Image> ().enabled = true;
		highScoreMenu.GetComponent<Image> ().enabled = true;
		highScoreImage.GetComponent<Image> ().enabled = true;
		// Merges the static Cotroller.highScore: saved 120 and Cotroller.highScore 150 gives score
		// 150, which is saved; with 90, score stays 120 and nothing is written.
		if(Cotroller.highScore > score)
		{
			score = Cotroller.highScore;
			PlayerPrefs.SetInt(highScoreKey, score);
			PlayerPrefs.Save();
		}
		highScoreText.text = score.ToString();
	}

	public void SelectShips()
	{
		playButton.SetActive (false);
		highScoreButton.SetActive (false);
		selectShips.SetActive (false);
		controller.SetActive (false);
		powerUps.SetActive (false);
		exit.SetActive (false);
		if(on != null)
		{
		on.SetActive (false);
		}
		if(off != null)
		{
		off.SetActive (false);
        }
		moreGamesButton.SetActive (false);
		rateUsButton.SetActive (false);

		back.GetComponent<Image> ().enabled = true;
		spaceShipsBar.GetComponent<Image> ().enabled = true;
		hud.GetComponent<Image> ().enabled = true;
		done.GetComponent<Image> ().enabled = true;
		// Only ship1 and Next start visible; Previous stays hidden until Next first moves past
		// ship 0.
		ship1.GetComponent<Image> ().enabled = true;
		next.GetComponent<Image> ().enabled = true;
		next.GetComponent<Button> ().enabled = true;
		// Browsing always starts at the first ship, whatever was picked before; Back restores the
		// old pick from duplicateShip.
		ship = 0;
	}
	public void Controller()
	{
		playButton.SetActive (false);
		highScoreButton.SetActive (false);
		selectShips.SetActive (false);
		controller.SetActive (false);
		powerUps.SetActive (false);
		exit.SetActive (false);
		if(on != null)
		{
		on.SetActive (false);
		}
		if(off != null)
		{
		off.SetActive (false);
		}
		moreGamesButton.SetActive (false);
		rateUsButton.SetActive (false);

		controllerBar.GetComponent<Image> ().enabled = true;
		back.GetComponent<Image> ().enabled = true;
		tiltController.SetActive (true);
		touchController.SetActive (true);
	}
	public void TiltController()
	{
		setController = 0;
		Application.LoadLevel ("Main");
	}
	public void TouchController()
	{
		setController = 1;
		Application.LoadLevel ("Main");
	}

	public void PowerUps()
	{
		playButton.SetActive (false);
		highScoreButton.SetActive (false);
		selectShips.SetActive (false);
		controller.SetActive (false);
		powerUps.SetActive (false);
		exit.SetActive (false);
		if(on != null)
		{
		on.SetActive (false);
		}
		if(off != null)
		{
		off.SetActive (false);
		}
		moreGamesButton.SetActive (false);
		rateUsButton.SetActive (false);

		back.GetComponent<Image> ().enabled = true;
		armoryBar.GetComponent<Image> ().enabled = true;
		shieldPowerUp.GetComponent<Image> ().enabled = true;
		laserPowerUp.GetComponent<Image> ().enabled = true;
		bulletPowerUp.GetComponent<Image> ().enabled = true;
	}

	public void Exit()
	{
		// Shows the confirm panel; yes quits the application, and no reloads scene index 0 to
		// bring the menu back.
		exitPanel.SetActive (true);
		playButton.SetActive (false);
		highScoreButton.SetActive (false);
		selectShips.SetActive (false);
		controller.SetActive (false);
		powerUps.SetActive (false);
		exit.SetActive (false);
		if(on != null)
		{
		on.SetActive (false);
		}
		if(off != null)
		{
		off.SetActive (false);
		}
		moreGamesButton.SetActive (false);
		rateUsButton.SetActive (false);
	}
	public void yes()
	{
		Application.Quit ();
	}
	public void no()
	{
		Application.LoadLevel (0);
	}
    public void SoundOn()
    {
        on.SetActive(false);
        off.SetActive(true);
        sound = true;
		// AudioListener.volume is the global listener volume, so it stays in effect after scene
		// loads until it is set again.
		AudioListener.volume = 1;
        
    }
    public void SoundOff()
    {
        off.SetActive(false);
        on.SetActive(true);
        sound = false;
		AudioListener.volume = 0;
    }

	public void Back()
	{
		// Undoes any browsing by restoring the ship captured at Start; Done instead keeps the ship
		// reached with Next and Previous.
		ship = duplicateShip;
		Application.LoadLevel ("Main");
	}
	public void Done()
	{
		Application.LoadLevel ("Main");
	}

	/// <summary>
	/// ship runs 0..6, one per ship image; Next works only for 0..5 so ship never passes 6, and at
	/// 5 it hides Next because ship7 is the last.
	/// </summary>
	public void Next()
	{
		if(ship >= 0 && ship <= 5)
		{
			// The ifs are not chained with else, but only one matches because ship changes only at
			// the end. Example: at 5, ship7 is shown, Next is hidden and ship becomes 6.
			if(ship == 0)
			{
				ship1.GetComponent<Image> ().enabled = false;
				ship2.GetComponent<Image> ().enabled = true;
				previous.GetComponent<Image> ().enabled = true;
				previous.GetComponent<Button> ().enabled = true;
			}
			if(ship == 1)
			{
				ship2.GetComponent<Image> ().enabled = false;
				ship3.GetComponent<Image> ().enabled = true;
			}
			if(ship == 2)
			{
				ship3.GetComponent<Image> ().enabled = false;
				ship4.GetComponent<Image> ().enabled = true;
			}
			if(ship == 3)
			{
				ship4.GetComponent<Image> ().enabled = false;
				ship5.GetComponent<Image> ().enabled = true;
			}
			if(ship == 4)
			{
				ship5.GetComponent<Image> ().enabled = false;
				ship6.GetComponent<Image> ().enabled = true;
			}
			if(ship == 5)
			{
				ship6.GetComponent<Image> ().enabled = false;
				ship7.GetComponent<Image> ().enabled = true;
				next.GetComponent<Image> ().enabled = false;
			}
				ship ++;
		}
	}
	/// <summary>
	/// Mirror of Next: works only for 1..6 so ship never drops below 0; at 1 Previous is hidden,
	/// at 6 Next is shown again.
	/// </summary>
	public void Previous()
	{
		if(ship >= 1 && ship <= 6)
		{
			// Example: at 6, ship6 and the Next image come back and ship becomes 5. Next's Button
			// component was never turned off, so showing its Image makes it usable again.
			if(ship == 1)
			{
				ship1.GetComponent<Image> ().enabled = true;
				ship2.GetComponent<Image> ().enabled = false;
				previous.GetComponent<Image> ().enabled = false;
			}
			if(ship == 2)
			{
				ship2.GetComponent<Image> ().enabled = true;
				ship3.GetComponent<Image> ().enabled = false;
			}
			if(ship == 3)
			{
				ship3.GetComponent<Image> ().enabled = true;
				ship4.GetComponent<Image> ().enabled = false;
			}
			if(ship == 4)
			{
				ship4.GetComponent<Image> ().enabled = true;
				ship5.GetComponent<Image> ().enabled = false;
			}
			if(ship == 5)
			{
				ship5.GetComponent<Image> ().enabled = true;
				ship6.GetComponent<Image> ().enabled = false;
			}
			if(ship == 6)
			{
				ship6.GetComponent<Image> ().enabled = true;
				ship7.GetComponent<Image> ().enabled = false;
				next.GetComponent<Image> ().enabled = true;
			}
				ship --;
		}
	}
}

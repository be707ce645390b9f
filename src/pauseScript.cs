/*
 * Runs the in-level pause and end-of-level menu. Pause freezes time with Time.timeScale 0,
 * disables the Cotroller component on the main camera and shows the resume/restart/exit buttons;
 * Resume reverses each step. Every route out of the level resets Time.timeScale to 1 and the
 * static Big_Enemy.sweepStep before loading a scene. Sound state is shared with the main menu
 * through mainmenuCode.sound, and Update shows the next-level buttons when Big_Enemy.nextLevel is
 * raised.
 */
using UnityEngine;
using UnityEngine.UI;

public class pauseScript : MonoBehaviour {
	public bool paused;
	public GameObject pause;
	public GameObject resume;
	public GameObject restart;
	public GameObject exit;
	private GameObject pauseMenu;
	public GameObject mainMenu;
	public GameObject next;
	private GameObject mainCamera;
	public GameObject on;
	public GameObject off;
	void Awake()
	{
		// Find only returns active objects, so the pause menu object must be active at load; it is
		// hidden by disabling its Image instead.
		pauseMenu = GameObject.Find ("Pause Menu");
		mainCamera = GameObject.FindWithTag ("MainCamera");
	}
	void Start () 
	{
		paused = false;
		if (mainmenuCode.sound == true)
		{
			off.SetActive (true);
		}
		if(mainmenuCode.sound == false)
		{
		on.SetActive (true);
		}
	}

	public void Pause()
	{
		paused = true;
		if(paused == true)
		{
			Time.timeScale = 0;
		}
		
		resume.SetActive (true);
		restart.SetActive (true);
		exit.SetActive (true);

		pauseMenu.GetComponent<Image> ().enabled = true;

		mainCamera.GetComponent<Cotroller> ().enabled = false;
		// Volume is cut only when sound is on, and Resume restores it under the same test, so a
		// player who muted stays muted.
		if (mainmenuCode.sound == true)
		{
			AudioListener.volume = 0;
		}
		pause.SetActive (false);
		// Hides whichever sound toggle is showing; Resume shows the matching one again.
		if(mainmenuCode.sound == true)
		{
			off.SetActive (false);
		}
		if(mainmenuCode.sound == false)
		{
			on.SetActive (false);
		}
	}

	public void Resume()
	{
		paused = false;
		if(paused == false)
		{
			Time.timeScale = 1;
		}
		
		resume.SetActive (false);
		restart.SetActive (false);
		exit.SetActive (false);

		pauseMenu.GetComponent<Image> ().enabled = false;
		mainCamera.GetComponent<Cotroller> ().enabled = true;
		if (mainmenuCode.sound == true)
		{
			AudioListener.volume = 1;
		}
		pause.SetActive (true);
		if(mainmenuCode.sound == true)
		{
			off.SetActive (true);
		}
		if(mainmenuCode.sound == false)
		{
			on.SetActive (true);
		}
	}

	public void Restart()
	{
		paused = false;
		if(paused == false)
		{
			Time.timeScale = 1;
		}
		if (mainmenuCode.sound == true)
		{
			AudioListener.volume = 1;
		}
		// These statics keep their values across scene loads, so they are zeroed before reloading
		// the current level by index.
		Cotroller.score = 0;
		EnemyScript.kills = 0;
		Big_Enemy.sweepStep = 0;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void EndGame()
	{
		Big_Enemy.sweepStep = 0;
		Time.timeScale = 1;
		Application.LoadLevel ("Main");
	}

	public void Exit()
	{
		if (mainmenuCode.sound == true)
		{
			AudioListener.volume = 1;
		}
		Big_Enemy.sweepStep = 0;
		Time.timeScale = 1;
		Application.LoadLevel ("Main");
	}

	public void MainMenu()
	{
		Big_Enemy.sweepStep = 0;
		Time.timeScale = 1;
		Application.LoadLevel ("Main");
	}

	/// <summary>
	/// Big_Enemy.sweepStep is reset before every exit from a level because it is static and would
	/// otherwise persist into the next scene.
	/// </summary>
	public void Next()
	{
		Big_Enemy.sweepStep = 0;
		Time.timeScale = 1;
		// Names must match exactly. From "Level 10" or any other scene no branch matches and
		// nothing loads, though timeScale has already been set to 1.
		if(Application.loadedLevelName == "Level 1")
		{
		Application.LoadLevel ("Level 2");
		}
		else if(Application.loadedLevelName == "Level 2")
		{
		Application.LoadLevel ("Level 3");
		}
		else if(Application.loadedLevelName == "Level 3")
		{
		Application.LoadLevel ("Level 4");
		}
		else if(Application.loadedLevelName == "Level 4")
		{
		Application.LoadLevel ("Level 5");
		}
		else if(Application.loadedLevelName == "Level 5")
		{
		Application.LoadLevel ("Level 6");
		}
		else if(Application.loadedLevelName == "Level 6")
		{
		Application.LoadLevel ("Level 7");
		}
		else if(Application.loadedLevelName == "Level 7")
		{
		Application.LoadLevel ("Level 8");
		}
		else if(Application.loadedLevelName == "Level 8")
		{
		Application.LoadLevel ("Level 9");
		}
		else if(Application.loadedLevelName == "Level 9")
		{
		Application.LoadLevel ("Level 10");
		}
	}

	public void SoundOff()
	{
		AudioListener.volume = 0;
		on.SetActive(true);
		off.SetActive (false);
		mainmenuCode.sound = false;
	}

	public void SoundOn()
	{
		AudioListener.volume = 1;
		off.SetActive (true);
		on.SetActive(false);
		mainmenuCode.sound = true;
	}
	void Update () 
	{
		// Polled every frame; clearing the flag at once means the buttons are activated once per
		// raise.
		if(Big_Enemy.nextLevel)
		{
			mainMenu.SetActive (true);
			next.SetActive (true);
			Big_Enemy.nextLevel = false;
		}
	}
}

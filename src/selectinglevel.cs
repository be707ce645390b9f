/*
 * Runs the level picker. Each levelX handler sets Time.timeScale to 1 so the level never starts
 * frozen, then loads a scene by build index: level N is index N+1. Update re-reads PlayerPrefs
 * every frame and hides the lock image of each level whose predecessor is recorded as completed.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectinglevel : MonoBehaviour {

public Image levelTwoLock;
public Image levelThreeLock;
public Image levelFourLock;
public Image levelFiveLock;
public Image levelSixLock;
public Image levelSevenLock;
public Image levelEightLock;
public Image levelNineLock;
public Image levelTenLock;

	void Start () 
	{
	
	}
	
	public void levelOne ()
	{
		Time.timeScale = 1;
		// Hard-coded build index; reordering scenes in the build settings changes which level each
		// button opens.
		Application.LoadLevel (2);
	}
	public void levelTwo ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (3);
	}
	public void levelThree ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (4);
	}
	public void levelFour ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (5);
	}
	public void levelFive ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (6);
	}
	public void levelSix ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (7);
	}
	public void levelSeven ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (8);
	}
	public void levelEight ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (9);
	}
	public void levelNine ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (10);
	}
	public void levelTen ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (11);
	}
	public void Back ()
	{
		Application.LoadLevel ("Main");
	}

	void Update ()
	{
		// Each key must hold its own level's number: "levelThree" equal to 3 unlocks level 4,
		// while any other value there does not. GetInt returns 0 for a missing key, so the lock
		// stays shown, and nothing here turns a lock back on.
		if(PlayerPrefs.GetInt("levelOne")==1)
		{
		Debug.Log("Level 2 lock is opened");
		levelTwoLock.enabled = false;
		}
		if(PlayerPrefs.GetInt("levelTwo")==2)
		{
		Debug.Log("Level 3 lock is opened");
		levelThreeLock.enabled = false;
		}
		if(PlayerPrefs.GetInt("levelThree")==3)
		{
		Debug.Log("Level 4 lock is opened");
		levelFourLock.enabled = false;
		}
		if(PlayerPrefs.GetInt("levelFour")==4)
		{
		Debug.Log("Level 5 lock is opened");
		levelFiveLock.enabled = false;
		}
		if(PlayerPrefs.GetInt("levelFive")==5)
		{
		Debug.Log("Level 6 lock is opened");
		levelSixLock.enabled = false;
		}
		if(PlayerPrefs.GetInt("levelSix")==6)
		{
		Debug.Log("Level 7 lock is opened");
		levelSevenLock.enabled = false;
		}
		if(PlayerPrefs.GetInt("levelSeven")==7)
		{
		Debug.Log("Level 8 lock is opened");
		levelEightLock.enabled = false;
		}
		if(PlayerPrefs.GetInt("levelEight")==8)
		{
		Debug.Log("Level 9 lock is opened");
		levelNineLock.enabled = false;
		}
		if(PlayerPrefs.GetInt("levelNine")==9)
		{
		Debug.Log("Level 10 lock is opened");
		levelTenLock.enabled = false;
		}
	}
}

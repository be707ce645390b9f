/*
 * Drifts down at 4 units per second. On Player contact it plays its sound, hides itself and sets
 * the static powerupFlag.
 */
using UnityEngine;

public class ProtectionShield : MonoBehaviour 
{
	private int speed;

	public static bool powerupFlag;

	void Awake()
	{	
		// Static, so the Awake of each shield clears the flag for every reader.
		powerupFlag = false;
	}
	
	// Use this for initialization
	void Start () 
	{
		speed = 4;
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{	
		if (coll.gameObject.tag == "Player") 
		{
			gameObject.GetComponent<AudioSource>().enabled = true;

			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			gameObject.GetComponent<CircleCollider2D>().enabled = false;
			powerupFlag = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		gameObject.transform.Translate(Vector3.down * speed * Time.deltaTime);
		gameObject.transform.Rotate(0, 0, 0);
	}
}

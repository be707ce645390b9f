using UnityEngine;

/// <summary>
/// Off until SpawnScript enables it when its time is up; then it creates the boss once, at this
/// object's position.
/// </summary>
public class Spawn_BigEnemy : MonoBehaviour {

	public GameObject bigEnemy;

	// Start runs only once, however many spawners enable this script.
	void Start () 
	{
		Instantiate (bigEnemy, transform.position, Quaternion.identity);
	}
}

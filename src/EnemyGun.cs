using UnityEngine;

/// <summary>
/// Fires one bullet, one second after spawning, and only while a Player-tagged object exists.
/// </summary>
public class EnemyGun : MonoBehaviour 
{
	public GameObject enemy_bullet;

	// Use this for initialization
	void Start () 
	{
		Invoke ("FireEnemyBullet", 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FireEnemyBullet()
	{
		GameObject playerShip = GameObject.FindWithTag ("Player");
		if (playerShip != null) 
		{
			GameObject bullet = Instantiate (enemy_bullet);
			bullet.transform.position = transform.position;
			bullet.GetComponent<Enemy_Bullet>().SetDirection();
		}
	}

}

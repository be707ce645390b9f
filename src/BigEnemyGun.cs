/*
 * Fires the boss's bullet spread. On each Update where Big_Enemy.fire is 0 and the 0.4-second
 * cooldown has passed, it spawns one of seven prefabs at a sideways offset from this object and
 * advances a rotating index. The index is static, so every BigEnemyGun instance shares one
 * rotation. Big_Enemy sets fire to 1 on death, which stops all of them at once.
 */
using UnityEngine;

public class BigEnemyGun : MonoBehaviour {


	private static int shot = 0;
	public GameObject enemy_bullet;
	public GameObject enemy_bullet01;
	public GameObject enemy_bullet02;
	public GameObject enemy_bullet03;
	public GameObject enemy_bullet04;
	public GameObject enemy_bullet05;
	public GameObject enemy_bullet06;
	public GameObject enemybomb;
	private float nextUsage;
	private float delay = 0.4f;


	void Start() {
		// The first shot waits one full delay after the gun starts.
		nextUsage = Time.time + delay;
	}

	void Update () {

		// One bullet per 0.4 seconds means a full seven-shot cycle takes 2.8 seconds.
		if ((Big_Enemy.fire == 0)&& (Time.time > nextUsage)) {
			nextUsage = Time.time + delay;

			// Resetting before the spawn checks keeps shot in 0 to 6; after shot 6 the increment
			// makes it 7 and the next shot wraps to 0.
			if (shot == 7) {
						shot = 0;
				}
				// Offsets alternate sides and widen: 0, -0.4, +0.4, -0.8, +0.8, -1.2, +1.2 on x,
				// while y stays at the gun's height.
				if (shot == 0) {
						GameObject InstBullet = Instantiate (enemy_bullet);
								InstBullet.transform.position = transform.position;
				}

				if (shot == 1) {
						GameObject InstBullet = Instantiate (enemy_bullet01);
								InstBullet.transform.position = new Vector2 (transform.position.x - 0.4f, transform.position.y);
				}

				if (shot == 2) {
						GameObject InstBullet = Instantiate (enemy_bullet02);
								InstBullet.transform.position = new Vector2 (transform.position.x + 0.4f, transform.position.y);
				}
				if (shot == 3) {
						GameObject InstBullet = Instantiate (enemy_bullet03);
								InstBullet.transform.position = new Vector2 (transform.position.x - 0.8f, transform.position.y);
				}
				if (shot == 4) {
						GameObject InstBullet = Instantiate (enemy_bullet04);
								InstBullet.transform.position = new Vector2 (transform.position.x + 0.8f, transform.position.y);
				}
				if (shot == 5) {
						GameObject InstBullet = Instantiate (enemy_bullet05);
								InstBullet.transform.position = new Vector2 (transform.position.x - 1.2f, transform.position.y);
				}
				if (shot == 6) {
						GameObject InstBullet = Instantiate (enemy_bullet06);
								InstBullet.transform.position = new Vector2 (transform.position.x + 1.2f, transform.position.y);
				}
				shot++;
		}

	}
}

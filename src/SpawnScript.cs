/*
 * Runs one enemy spawner channel: every object carrying this component runs the same wave loop,
 * and its tag decides at which index of that loop it fires. Start picks the wave length from the
 * loaded level name and launches SpawnWaves, which after startWait repeats waves forever,
 * instantiating testObject at a random x within the spawn range. Update counts down a per-object
 * timer. At zero it enables the boss spawner, the h01 sprite and the collider on the object named
 * Up, then deactivates this spawner.
 */
using UnityEngine;
using System.Collections;

public class SpawnScript : MonoBehaviour {

	private GameObject bigEnemy;

	private Spawn_BigEnemy bigEnemySpawn;

	public GameObject testObject;

	private GameObject reSpawn;

	public Vector3 spawnValues;

	public float spawnWait;

	public float startWait;

	public float waveWait;

	/// <summary>
	/// Shared by every spawner: it is cleared at the start of each wave by whichever spawner begins
	/// one, and it is set true when the spawn10 spawner fires.
	/// </summary>
	public static bool newEnemy;

	private SpriteRenderer sprite_renderer;

	private GameObject h01;

	void Awake()
	{
		//gets the enemy object, the script, and the listed objects
		bigEnemy = GameObject.FindWithTag ("bigEnemySpawn");
		reSpawn = GameObject.Find ("Up");
		h01 = GameObject.FindWithTag ("h01");
	}

	//this method determines how many enemies to created in each channel based on the scene
	void Start () {

		// Levels not named in these checks keep the field default of 5 indices (spawn01 to
		// spawn05). Levels 3 and 6 use 6, Levels 4, 5 and 7 use 7, and Levels 8 to 10 use 8.
		if(Application.loadedLevelName == "Level 3" || Application.loadedLevelName =="Level 6"){
			enemyCount = 6;
		}

		if(Application.loadedLevelName == "Level 4" || Application.loadedLevelName =="Level 5" || Application.loadedLevelName =="Level 7"){
			enemyCount = 7;
		}

		if(Application.loadedLevelName == "Level 8" || Application.loadedLevelName =="Level 9" || Application.loadedLevelName =="Level 10"){
			enemyCount = 8;
		}

		StartCoroutine (SpawnWaves ());
	}

	//this method starts the waves of enemies
	IEnumerator SpawnWaves(){

		yield return new WaitForSeconds (startWait);

		//it creates enemy objects unitl a certain number
		while (true) 
		{
			newEnemy = false;

			// Every spawner walks all indices and waits spawnWait at each, but fires only at the
			// index matching its tag, so channels go off one after another. With enemyCount 7 and
			// spawnWait 0.5, a wave lasts 3.5 seconds plus waveWait.
			for(int i = 0; i < enemyCount; i++)
			{		

				//locates our player ship, and if its found proceeds
				GameObject playerShip = GameObject.FindWithTag("Player");

				// With no Player-tagged object, the index passes with neither a spawn nor a wait,
				// leaving waveWait as the only pause.
				if(playerShip != null)
				{

					//each level has a certain amount of enemies it creates, and each level creates them in
					//various channels

					if(i == 0 && this.gameObject.tag == "spawn01")
					{
							// x is drawn between -spawnValues.x and spawnValues.x while y and z
							// stay fixed, so with spawnValues (2.5, 6, 0) an enemy appears on the
							// line y = 6 anywhere from x -2.5 to 2.5.
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
					}

					if(i == 1 && this.gameObject.tag == "spawn02")
					{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
					}

					if(i == 2 && this.gameObject.tag == "spawn03")
					{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
					}

					if(i == 3 && this.gameObject.tag == "spawn04")
					{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
					}

					if(i == 4 && this.gameObject.tag == "spawn05")
					{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
					}



					// In Levels 3 to 5 the sixth index fires spawn06, and the seventh fires
					// spawn08 and spawn09 together.
					if(Application.loadedLevelName == "Level 3" || Application.loadedLevelName =="Level 4" || Application.loadedLevelName == "Level 5"){

						if(i == 5 && this.gameObject.tag == "spawn06")
						{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
							// Resets the static stonesHit on stoneScript each time this channel
							// spawns.
							stoneScript.stonesHit = 0;
						}

						if(i == 6 && this.gameObject.tag == "spawn08")
						{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;
							Instantiate(testObject, spawnPosition,spawnRotation);
						}
						if(i == 6 && this.gameObject.tag == "spawn09")
						{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;
							Instantiate(testObject, spawnPosition,spawnRotation);
						}
					}

					// In Levels 6 to 10 the extra channels shift: spawn10 and spawn11 share the
					// sixth index, spawn06 moves to the seventh, and spawn08 with spawn09 moves to
					// the eighth.
					if(Application.loadedLevelName == "Level 6" || Application.loadedLevelName =="Level 7" || Application.loadedLevelName == "Level 8" || Application.loadedLevelName =="Level 9" || Application.loadedLevelName =="Level 10"){

						if(i == 5 && this.gameObject.tag == "spawn10")
						{
							newEnemy = true;
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
						}

						if(i == 5 && this.gameObject.tag == "spawn11")
						{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
						}

						if(i == 6 && this.gameObject.tag == "spawn06")
						{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
							stoneScript.stonesHit = 0;
						}

						if(i == 7 && this.gameObject.tag == "spawn08")
						{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
						}
						if(i == 7 && this.gameObject.tag == "spawn09")
						{
							Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x,spawnValues.x),spawnValues.y,spawnValues.z);
							Quaternion spawnRotation = Quaternion.identity;

							Instantiate(testObject, spawnPosition,spawnRotation);
						}
					}

					yield return new WaitForSeconds(spawnWait);
				}
			}


			yield return new WaitForSeconds(waveWait);


		}

	}


	//this method destroys the enemy script and begins the boss
	void Update(){


		// Each spawner counts its own 60-second timer from the field default, so every one reaches
		// zero and repeats the same enabling steps before switching itself off.
		timeLeft -= Time.deltaTime;

		//after a certain amount of time the boss starts and the other spawner objects are deactivated
		if(timeLeft <= 0){

			bigEnemySpawn = bigEnemy.GetComponent<Spawn_BigEnemy>();
			bigEnemySpawn.enabled = true;

			sprite_renderer = h01.GetComponent<SpriteRenderer>();
			sprite_renderer.enabled = true;

			reSpawn.GetComponent<BoxCollider2D>().enabled = true;
			// Deactivating the object halts SpawnWaves as well as Update, so no further waves come
			// from this channel.
			this.gameObject.SetActive(false);
		}
	
	}

	private int enemyCount = 5;
	private float timeLeft = 60.0f;

}

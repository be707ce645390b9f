// The host's scenes: the objects, tags, components and wired fields that the scripts look up,
// and the prefabs they copy. Art is blank.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// This order is the build order: Main is 0, levelselection 1, and Level 1 to Level 10 are
		// 2 to 11.
		Engine.AddScene("Main", MainMenu);
		Engine.AddScene("levelselection", LevelSelection);
		for (int i = 1; i <= 10; i++)
			Engine.AddScene("Level " + i, Level);
	}

	static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, bool active = true)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		// The constructor has already put the object in the scene list, so turning it off leaves
		// it there, inactive.
		if (!active)
			o.SetActive(false);
		return o;
	}

	static T Add<T>(GameObject o, bool on = true) where T : Behaviour, new()
	{
		var c = o.AddComponent<T>();
		c.enabled = on;
		return c;
	}

	static GameObject Image(string name, bool shown, bool active = true)
	{
		var o = Make(name, active: active);
		Add<Image>(o, shown);
		return o;
	}

	static GameObject Button(string name, bool shown, bool active = true, string tag = "Untagged")
	{
		var o = Image(name, shown, active);
		// Image leaves the default tag, so the tag is set after it.
		o.tag = tag;
		Add<Button>(o, shown);
		return o;
	}

	static Text Text(string name, bool shown)
	{
		return Add<Text>(Make(name), shown);
	}

	static GameObject Camera()
	{
		var camera = Make("Main Camera", "MainCamera");
		Add<Camera>(camera);
		return camera;
	}

	static void MainMenu()
	{
		Camera();
		var menu = Add<mainmenuCode>(Make("Menu"));
		foreach (var name in new[] { "Play", "High Score", "Select Ships", "Controller", "PowerUps", "Exit" })
			Button(name, true);
		menu.moreGamesButton = Button("More Games", true);
		menu.rateUsButton = Button("Rate Us", true);
		foreach (var name in new[] { "Back", "Hud", "Done", "Ship1", "Ship2", "Ship3", "Ship4", "Ship5", "Ship6", "Ship7", "ShieldPowerUp",
			"LaserPowerUp", "BulletPowerUp", "ArmoryBar", "Spaceship Bar", "Controller Bar", "HighScore Menu", "HighScore Image" })
			Image(name, false);
		Button("Next", false);
		Button("Previous", false);
		menu.highScoreText = Text("Score", false);
		// These five start inactive with their components on, and the menu reaches them only
		// through these fields.
		menu.tiltController = Button("Tilt", true, false);
		menu.touchController = Button("Touch", true, false);
		menu.on = Button("On", true, false);
		menu.off = Button("Off", true, false);
		menu.exitPanel = Image("Exit Panel", true, false);
	}

	static void LevelSelection()
	{
		Camera();
		var select = Add<selectinglevel>(Make("Level Select"));
		// Range(2, 9) gives 2 to 10, so locks[0] is Lock 2 and locks[8] is Lock 10.
		var locks = Enumerable.Range(2, 9).Select(n => Image("Lock " + n, true).GetComponent<Image>()).ToArray();
		select.levelTwoLock = locks[0];
		select.levelThreeLock = locks[1];
		select.levelFourLock = locks[2];
		select.levelFiveLock = locks[3];
		select.levelSixLock = locks[4];
		select.levelSevenLock = locks[5];
		select.levelEightLock = locks[6];
		select.levelNineLock = locks[7];
		select.levelTenLock = locks[8];
	}

	/// <summary>One builder for all ten levels: the scripts tell the levels apart by the scene's name.</summary>
	static void Level()
	{
		var camera = Camera();
		Add<AudioSource>(camera);
		var control = Add<Cotroller>(camera);
		control.speed = 10;

		// Tagged "on" and "off" for lookups by tag, and also wired into the pause script and every
		// plane.
		var on = Button("On", true, false, "on");
		var off = Button("Off", true, false, "off");
		var restart = Button("Restart", true, false);
		var endGame = Button("End Game", true, false);
		var pause = Add<pauseScript>(Make("Pause Controller"));
		pause.pause = Button("Pause", true);
		pause.resume = Button("Resume", true, false);
		pause.restart = restart;
		pause.exit = Button("Exit", true, false);
		pause.mainMenu = Button("Main Menu", true, false);
		pause.next = Button("Next", true, false);
		pause.on = on;
		pause.off = off;
		Image("Score Card", true);
		foreach (var name in new[] { "Pause Menu", "GameOver", "FinalScore", "LevelCompleted", "PowerUpTimer" })
			Image(name, false);
		control.scoreText = Text("Score", true);
		control.finalScoreText = Text("EndScore", false);
		var timer = Text("Timer", false);
		Button("Right", true);
		Button("Left", true);

		var background = Make("Background");
		Add<Renderer>(background);
		Add<Scroll_Mapping>(background);
		Add<BoxCollider2D>(Make("Up", "Respawn", 0, 2.2f), false).size = new Vector2(6, 0.3f);
		// The boss bar starts hidden, and both bars start at half width with x -1.4.
		Add<SpriteRenderer>(Make("Boss Health", "h01", -1.4f, 2.41f), false).transform.localScale = new Vector3(0.5f, 1, 1);
		Add<SpriteRenderer>(Make("Health Bar", "bar01", -1.4f, 2.93f)).transform.localScale = new Vector3(0.5f, 1, 1);

		// The three pickups wait above the screen at y 5.5 with every component off until their
		// hit count comes.
		var shield = Make("ProtectionShield", "Untagged", 0, 5.5f);
		Add<SpriteRenderer>(shield, false);
		Add<CircleCollider2D>(shield, false);
		Add<AudioSource>(shield, false);
		Add<ProtectionShield>(shield, false);
		var laserPowerUp = Make("LaserPowerUp", "laserPowerUp", 0, 5.5f);
		Add<SpriteRenderer>(laserPowerUp, false);
		Add<BoxCollider2D>(laserPowerUp, false);
		Add<AudioSource>(laserPowerUp, false);
		Add<LaserPowerUp>(laserPowerUp, false);
		var bulletPowerUp = Make("BulletPowerUp", "bulletPowerUp", 0, 5.5f);
		Add<SpriteRenderer>(bulletPowerUp, false);
		Add<BoxCollider2D>(bulletPowerUp, false);
		Add<AudioSource>(bulletPowerUp, false);
		Add<BulletPowerUp>(bulletPowerUp, false).powerUpTime = timer;
		var laser = Make("Laser", "laser", 0, -2.5f);
		Add<SpriteRenderer>(laser, false);
		Add<BoxCollider2D>(laser, false).size = new Vector2(0.2f, 1);
		Add<Laser>(laser, false);

		// Ship index 0 flies airPlane1 and index 1 airPlane; the other fields follow their number.
		string[] fields = { "airPlane1", "airPlane", "airPlane3", "airPlane4", "airPlane5", "airPlane6", "airPlane7" };
		for (int i = 0; i < fields.Length; i++)
		{
			var plane = Make("AirPlane " + (i + 1), "Player", 0, -3.5f, false);
			Add<SpriteRenderer>(plane);
			Add<BoxCollider2D>(plane);
			var health = Add<healthScript>(plane);
			health.on = on;
			health.off = off;
			health.restart = restart;
			health.endGame = endGame;
			health.powerUpTime = timer;
			// GetField gives null for a name Cotroller lacks, so a renamed field throws here when
			// a level is built.
			typeof(Cotroller).GetField(fields[i]).SetValue(control, plane);
			foreach (var (point, x) in new[] { ("BulletPosition01", -0.3f), ("BulletPosition02", 0.3f) })
			{
				// SetParent keeps the world position, so the muzzles stay at x ±0.3 and y -2.9,
				// which is 0.6 above the plane.
				var child = Make(point, "Untagged", x, -2.9f);
				child.transform.SetParent(plane.transform);
				// Ship index 1 uses the bare names, as BulletPosition01, while index 0 uses
				// airPlane1BulletPosition01.
				typeof(Cotroller).GetField((i == 1 ? "" : fields[i]) + point).SetValue(control, child);
			}
		}

		var enemyBullet = Prefab("EnemyBullet", "enemy");
		Add<BoxCollider2D>(enemyBullet).size = new Vector2(0.1f, 0.3f);
		Add<Enemy_Bullet>(enemyBullet);
		control.Player_Bullet = Prefab("PlayerBullet", "bullet");
		Add<BoxCollider2D>(control.Player_Bullet).size = new Vector2(0.1f, 0.3f);
		Add<bulletMovement>(control.Player_Bullet);
		control.Player_Bullet_01 = Prefab("PlayerBullet01", "bullet");
		Add<BoxCollider2D>(control.Player_Bullet_01).size = new Vector2(0.1f, 0.3f);
		Add<bullet01Movement>(control.Player_Bullet_01);

		var brownThreeEye = Enemy("BrownThreeEye", enemyBullet);
		var eyes = Add<brownThreeEyeMovement>(brownThreeEye);
		// sprLim is one less than the frame count, as sprLimt is in Exploding (4 frames, 3) and
		// Boss (5 frames, 4).
		eyes.spr = Sprites(3);
		eyes.sprLim = 2;
		eyes.sprSpeed = 0.2f;
		var stone = Prefab("Stone", "enemy");
		Add<CircleCollider2D>(stone).radius = 0.4f;
		Add<stoneScript>(stone);
		var dollar = Prefab("Dollar", "Untagged");
		Add<BoxCollider2D>(dollar).size = new Vector2(0.5f, 0.5f);
		Add<DollarScript>(dollar);
		var bomb = Prefab("Bomb", "enemy");
		Add<CircleCollider2D>(bomb).radius = 0.3f;
		Add<enemy_bomb>(bomb);
		// Boss Spawn starts disabled and holds the boss prefab until it is enabled after the
		// level's first minute.
		Add<Spawn_BigEnemy>(Make("Boss Spawn", "bigEnemySpawn", 0, 6.5f), false).bigEnemy = Boss(enemyBullet, bomb);
		var enemyFive = Exploding<EnemyFiveScript>("EnemyFive");
		var enemySix = Exploding<EnemySixScript>("EnemySix");

		var enemy = Enemy("Enemy", enemyBullet);
		var spawners = new[] { ("spawn01", enemy), ("spawn02", brownThreeEye), ("spawn03", stone), ("spawn04", dollar),
			("spawn05", bomb), ("spawn06", stone), ("spawn08", enemyFive), ("spawn09", enemySix), ("spawn10", enemy), ("spawn11", brownThreeEye) };
		foreach (var (tag, testObject) in spawners)
		{
			var spawn = Add<SpawnScript>(Make(tag, tag));
			spawn.spawnWait = 0.5f;
			spawn.startWait = 1;
			spawn.waveWait = 2;
			spawn.testObject = testObject;
			// With startWait 1 and spawnWait 0.5, the tests find entry n of this list (from 0)
			// first appearing at 1 + 0.5n s. y is 2 for EnemyFive and EnemySix and 6 for the rest.
			spawn.spawnValues = new Vector3(2.3f, testObject == enemyFive || testObject == enemySix ? 2 : 6, 0);
		}
	}

	/// <summary>A prefab with its blank SpriteRenderer; it is not in the scene.</summary>
	static GameObject Prefab(string name, string tag)
	{
		var o = Engine.Prefab(name);
		o.tag = tag;
		Add<SpriteRenderer>(o);
		return o;
	}

	static Sprite[] Sprites(int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();
	}

	/// <summary>An enemy whose script plays explosion frames when hit and then turns off its own collider.</summary>
	static GameObject Exploding<T>(string name) where T : Behaviour, new()
	{
		var enemy = Prefab(name, "enemy");
		var script = Add<T>(enemy);
		var box = Add<BoxCollider2D>(enemy);
		box.size = new Vector2(0.8f, 0.8f);
		// One list serves EnemyFiveScript, EnemySixScript and EnemyScript by field name, so a type
		// lacking any of these names throws here.
		foreach (var (field, value) in new (string, object)[] { ("airPlaneCollision", box), ("spr", Sprites(4)), ("sprLimt", 3), ("sprSpeed", 0.1f) })
			typeof(T).GetField(field).SetValue(script, value);
		Add<AudioSource>(enemy, false);
		return enemy;
	}

	static GameObject Enemy(string name, GameObject enemyBullet)
	{
		var enemy = Exploding<EnemyScript>(name);
		// Added with AddComponent, since Add takes only Behaviour types.
		enemy.AddComponent<Rigidbody2D>();
		Add<EnemyGun>(enemy).enemy_bullet = enemyBullet;
		return enemy;
	}

	static GameObject Boss(GameObject enemyBullet, GameObject bomb)
	{
		var boss = Prefab("Boss", "bigEnemy");
		var box = Add<BoxCollider2D>(boss);
		box.size = new Vector2(2, 1.5f);
		var big = Add<Big_Enemy>(boss);
		big.airPlaneCollision = box;
		big.spr = Sprites(5);
		big.sprLimt = 4;
		big.sprSpeed = 0.1f;
		Add<AudioSource>(boss, false);
		var guns = Add<BigEnemyGun>(boss);
		guns.enemy_bullet = guns.enemy_bullet01 = guns.enemy_bullet02 = guns.enemy_bullet03 = guns.enemy_bullet04 = guns.enemy_bullet05 = guns.enemy_bullet06 = enemyBullet;
		guns.enemybomb = bomb;
		return boss;
	}
}

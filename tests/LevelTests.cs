/*
 * Plays levels through the Game helper and checks firing, scoring, wave spawning, enemy fire,
 * health, power-ups, the boss and background scrolling. Each test builds its own Game, which
 * restarts the host with the game's statics reset and randomness seeded, so tests that loop over
 * levels make a new Game on each pass. Time moves only through "wait" commands and Frames, and
 * between frames the tests move objects with Place, Guard and Shoot so hits land where wanted.
 * Results are read from statics such as Cotroller.score and EnemyScript.kills, from PlayerPrefs
 * and from the "show" listing, and some tests set those statics directly to reach a state sooner.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Buttons in level order: index level - 1 picks a level, and the first nine also serve as the
	/// PlayerPrefs unlock keys in the boss test.
	/// </summary>
	static readonly string[] levelButtons = { "levelOne", "levelTwo", "levelThree", "levelFour", "levelFive", "levelSix", "levelSeven", "levelEight", "levelNine", "levelTen" };

	static float X(GameObject o)
	{
		return o.transform.position.x;
	}

	/// <summary>
	/// The last active match in Engine.Objects order; Last throws if none is active.
	/// </summary>
	static GameObject Newest(string name)
	{
		return Game.All(name).Last();
	}

	/// <summary>No shots fly, so nothing is hit on its way.</summary>
	static void ClearShots()
	{
		// The matches are copied with ToList before any is destroyed, so Destroy never runs while
		// Engine.Objects is being enumerated.
		foreach (var shot in Engine.Objects.Where(o => o.tag == "bullet").ToList())
			Object.Destroy(shot);
	}

	[Fact]
	public void ThePlaneFiresTwoBulletsEveryFifthOfASecondThatFlyUpAndGoAtTheTop()
	{
		using var game = new Game();
		game.Run("play", "levelOne", "wait 0.9");
		var bullets = Game.All("PlayerBullet(Clone)");
		var bullets01 = Game.All("PlayerBullet01(Clone)");
		// Both lanes fire together, so the counts match: four shots each in the first 0.9 s.
		Assert.Equal(4, bullets.Length);
		Assert.Equal(4, bullets01.Length);
		// The plane starts at x 0, so the two lanes sit 0.3 to either side of it.
		Assert.All(bullets, b => Assert.Equal(-0.3f, X(b), 3));
		Assert.All(bullets01, b => Assert.Equal(0.3f, X(b), 3));
		// Shots 0.2 s apart at 5 units/s lie 1 unit apart, checked within 0.99 to 1.11.
		Assert.InRange(bullets[0].transform.position.y - bullets[1].transform.position.y, 0.99f, 1.11f);
		// Speed reports downward speed, so -5 means 5 units/s upward.
		Assert.Equal(-5, Game.Speed(bullets[0]), 1);
		game.Run("wait 3");
		Assert.All(Game.All("PlayerBullet01(Clone)"), b => Assert.True(b.transform.position.y <= 5));
		// Shots removed at the top keep the right lane's count between 7 and 8 after the extra 3
		// s.
		Assert.InRange(Game.All("PlayerBullet01(Clone)").Length, 7, 8);
		Object.Destroy(Game.Plane);
		game.Run("wait 0.1");
		// Within 0.1 s of the plane being destroyed no left-lane shot remains, while right-lane
		// shots still fly.
		Assert.Empty(Game.All("PlayerBullet(Clone)"));
		Assert.NotEmpty(Game.All("PlayerBullet01(Clone)"));
	}

	[Fact]
	public void HitsOnEnemiesAndStonesAndTouchingADollarAddToTheScoreAndTheSavedBest()
	{
		using var game = new Game();
		game.Run("play", "levelOne");
		var enemy = game.Ready("Enemy(Clone)");
		var stone = game.Ready("Stone(Clone)");
		// The right lane's bullet hits the stone; the older enemy is elsewhere.
		game.Frames(3, () => { Game.Place(enemy, 2, 4); Game.Place(stone, 0.3f, -0.5f); }, () => stone == null);
		// One stone hit is worth 5.
		Assert.Equal(5, Cotroller.score);
		Assert.True(enemy != null);
		// The shot that struck the stone is gone: no right-lane shot remains within 0.55 of y
		// -0.58, near where the stone was held.
		Assert.DoesNotContain(Game.All("PlayerBullet01(Clone)"), b => System.Math.Abs(b.transform.position.y + 0.58f) < 0.55f);
		game.Shoot("Enemy(Clone)");
		Assert.Equal(10, Cotroller.score);
		// (0, -3.5) is where the plane flies, so the dollar is touched on the next frame and adds
		// 5 more, giving 15.
		Game.Place(game.Ready("Dollar(Clone)"), 0, -3.5f);
		Assert.Contains("  Score: text \"Score: 15\"", game.Run("wait 0.02", "show"));
		// The best is saved under the key "High Score: ", trailing colon and space included.
		Assert.Equal(15, PlayerPrefs.GetInt("High Score: "));
	}

	[Fact]
	public void AWaveSpawnsEachAtItsOwnSlotThenItFallsOrCrossesAndGoesAtTheEdge()
	{
		using var game = new Game();
		game.Run("play", "levelFour");
		var first = new Dictionary<string, float>();
		// Times are measured from the start of play.
		float start = Time.time;
		game.Frames(4.2f, () =>
		{
			ClearShots();
			// Only the first sighting of each clone name is recorded, and its y must be 2 for
			// EnemyFive and EnemySix and 6 for every other name.
			foreach (var o in Engine.Objects.Where(o => o.tag != "bullet" && o.name != "EnemyBullet(Clone)"))
				if (o.name.EndsWith("(Clone)") && first.TryAdd(o.name, Time.time - start))
					Assert.Equal(o.name.StartsWith("EnemyFive") || o.name.StartsWith("EnemySix") ? 2 : 6, o.transform.position.y, 1);
		});
		// Slot i first appears between 1 + 0.5 i and 1.15 + 0.5 i seconds, but EnemyFive uses slot
		// 6; Dollar at i = 3 therefore appears between 2.5 and 2.65 s, and EnemyFive between 4 and
		// 4.15 s.
		var slots = new[] { "Enemy", "BrownThreeEye", "Stone", "Dollar", "Bomb", "EnemyFive" };
		for (int i = 0; i < slots.Length; i++)
			Assert.InRange(first[slots[i] + "(Clone)"], 1 + 0.5f * (i == 5 ? 6 : i), 1.15f + 0.5f * (i == 5 ? 6 : i));
		// EnemyFive and EnemySix appear in the same frame.
		Assert.Equal(first["EnemyFive(Clone)"], first["EnemySix(Clone)"]);

		var five = GameObject.Find("EnemyFive(Clone)");
		var six = GameObject.Find("EnemySix(Clone)");
		var dollar = GameObject.Find("Dollar(Clone)");
		Game.Place(dollar, 2, 0);
		Game.Place(five, 0.5f, 2);
		Game.Place(six, -0.5f, 2);
		float fiveX = X(five), sixX = X(six);
		game.Frames(0.5f, ClearShots);
		// Over 0.5 s EnemyFive crosses 2 units left and EnemySix 2 units right, and the dollar
		// falls from y 0 to -2, each at 4 units/s.
		Assert.Equal(fiveX - 2, X(five), 1);
		Assert.Equal(sixX + 2, X(six), 1);
		Assert.Equal(-2, dollar.transform.position.y, 1);
		var last = new Dictionary<GameObject, Vector3>();
		// Each frame stores the last position of every object still alive, so after each is
		// destroyed its entry holds where it was removed.
		game.Frames(3, () => { ClearShots(); foreach (var o in new[] { five, six, dollar }.Where(o => o != null)) last[o] = o.transform.position; },
			() => five == null && six == null && dollar == null);
		// The crossers go at about x ±2.7 to 2.82, and the dollar near y -5.
		Assert.InRange(last[five].x, -2.82f, -2.7f);
		Assert.InRange(last[six].x, 2.7f, 2.82f);
		Assert.InRange(last[dollar].y, -5.01f, -4.9f);

		var eyes = game.Ready("BrownThreeEye(Clone)").GetComponent<brownThreeEyeMovement>();
		var frames = new HashSet<Sprite>();
		game.Frames(0.6f, () =>
		{
			ClearShots();
			frames.Add(eyes.GetComponent<SpriteRenderer>().sprite);
		});
		// Within 0.6 s the renderer has shown every sprite in spr and no other.
		Assert.Equal(eyes.spr.ToHashSet(), frames);

		var enemy = game.Ready("Enemy(Clone)").GetComponent<EnemyScript>();
		game.Shoot("Enemy(Clone)");
		var renderer = enemy.GetComponent<SpriteRenderer>();
		// Right after the hit the enemy shows spr[0] and its AudioSource is on; 0.2 s later it
		// shows spr[2], and 0.5 s after the hit it is gone.
		Assert.Same(enemy.spr[0], renderer.sprite);
		Assert.True(enemy.GetComponent<AudioSource>().enabled);
		game.Run("wait 0.2");
		Assert.Same(enemy.spr[2], renderer.sprite);
		game.Run("wait 0.3");
		Assert.True(enemy == null);
	}

	[Fact]
	public void EachLevelFillsItsOwnSlotsOfAWave()
	{
		string[] waves =
		{
			"Bomb BrownThreeEye Dollar Enemy Stone", "Bomb BrownThreeEye Dollar Enemy Stone", "Bomb BrownThreeEye Dollar Enemy Stone Stone",
			"Bomb BrownThreeEye Dollar Enemy EnemyFive EnemySix Stone Stone", "Bomb BrownThreeEye Dollar Enemy EnemyFive EnemySix Stone Stone",
			"Bomb BrownThreeEye BrownThreeEye Dollar Enemy Enemy Stone", "Bomb BrownThreeEye BrownThreeEye Dollar Enemy Enemy Stone Stone",
			"Bomb BrownThreeEye BrownThreeEye Dollar Enemy Enemy EnemyFive EnemySix Stone Stone",
			"Bomb BrownThreeEye BrownThreeEye Dollar Enemy Enemy EnemyFive EnemySix Stone Stone",
			"Bomb BrownThreeEye BrownThreeEye Dollar Enemy Enemy EnemyFive EnemySix Stone Stone",
		};
		// Slot counts per level; the run lasts 2.5 + 0.5 × slots seconds, so level 4 runs 2.5 +
		// 3.5 = 6 s.
		int[] slots = { 5, 5, 6, 7, 7, 6, 7, 8, 8, 8 };
		for (int level = 1; level <= 10; level++)
		{
			using var game = new Game();
			game.Run("play", levelButtons[level - 1]);
			var seen = new HashSet<GameObject>();
			game.Frames(2.5f + 0.5f * slots[level - 1], () =>
			{
				ClearShots();
				// The set holds GameObjects, not names, so two stones in one wave appear twice in
				// the joined list.
				seen.UnionWith(Engine.Objects.Where(o => o.name.EndsWith("(Clone)") && o.tag != "bullet" && o.name != "EnemyBullet(Clone)"));
			});
			// Ordinal sorting makes the order fixed, e.g. "Enemy" before "EnemyFive".
			Assert.Equal(waves[level - 1], string.Join(" ", seen.Select(o => o.name.Replace("(Clone)", "")).OrderBy(n => n, System.StringComparer.Ordinal)));
		}
	}

	[Fact]
	public void AnEnemyFiresOneBulletASecondAfterItAppearsOnlyWhileAPlaneExists()
	{
		using var game = new Game();
		game.Run("play", "levelOne");
		var enemy = game.Ready("Enemy(Clone)");
		float appeared = Time.time;
		var bullet = game.Ready("EnemyBullet(Clone)");
		// Precision 1 rounds both values to one decimal, so the shot comes about one second after
		// the enemy appears.
		Assert.Equal(1, Time.time - appeared, 1);
		Assert.Equal(X(enemy), X(bullet));
		Assert.Equal(5, Game.Speed(bullet), 1);
		var eyes = GameObject.Find("BrownThreeEye(Clone)");
		Object.Destroy(Game.Plane);
		game.Run("wait 1");
		// With the plane gone for a second, only the shot already fired remains under the enemy,
		// and BrownThreeEye has none.
		Assert.Single(Game.All("EnemyBullet(Clone)"), b => X(b) == X(enemy));
		Assert.DoesNotContain(Game.All("EnemyBullet(Clone)"), b => X(b) == X(eyes));
	}

	[Fact]
	public void EnemyBulletsAndBombsFallFasterOnTheLevelsNamedAndInAWaveInWhichSpawnTenSpawned()
	{
		for (int level = 1; level <= 10; level++)
		{
			using var game = new Game();
			game.Run("play", levelButtons[level - 1]);
			// Enemy shots fall at 7 units/s on levels 2, 5, 9 and 10 and at 5 elsewhere; bombs
			// fall at 4 on levels 5, 9 and 10 and at 3 elsewhere.
			bool fast = level == 2 || level == 5 || level == 9 || level == 10;
			Assert.Equal(fast ? 7 : 5, Game.Speed(game.Ready("EnemyBullet(Clone)")), 1);
			Assert.Equal(level == 5 || level >= 9 ? 4 : 3, Game.Speed(game.Ready("Bomb(Clone)")), 1);
			if (level == 6)
			{
				// On level 6, once SpawnScript.newEnemy is set, newly readied enemy shots fall at
				// 7.
				game.Frames(2, done: () => SpawnScript.newEnemy);
				Assert.Equal(7, Game.Speed(game.Ready("EnemyBullet(Clone)")), 1);
			}
		}
	}

	[Fact]
	public void EachHitTakesOneHealthTheBarShrinksEveryTwoAndAtZeroTheGameIsOver()
	{
		using var game = new Game();
		game.Run("play", "levelOne");
		var bar = GameObject.Find("Health Bar");
		// Indexed by 4 - health / 2: health 8 gives scale 0.4 at x -1.63, and health 2 gives 0.1
		// at x -2.308.
		float[] scales = { 0.4f, 0.3f, 0.2f, 0.1f }, xs = { -1.63f, -1.85f, -2.07f, -2.308f };
		string[] hits = { "Enemy(Clone)", "Stone(Clone)", "EnemyBullet(Clone)" };
		for (int health = 9; health >= 0; health--)
		{
			// Each hit prints the new health on its own line; the leading "\n" lets a first line
			// match. The hitter cycles with health % 3: 9 Enemy, 8 EnemyBullet, 7 Stone.
			Assert.Contains("\n" + health + "\n", "\n" + game.HitPlane(hits[health % 3]));
			if (health % 2 == 0 && health > 0)
			{
				Assert.Equal(scales[3 - health / 2 + 1], bar.transform.localScale.x, 3);
				Assert.Equal(xs[3 - health / 2 + 1], X(bar), 3);
			}
		}
		// At zero health the bar hides, the plane is gone, time stops, the score resets, the
		// game-over panel shows without the pause button, and all five spawners are disabled.
		var shown = game.Run("wait 0.1", "show");
		Assert.False(bar.GetComponent<SpriteRenderer>().enabled);
		Assert.Null(Game.Plane);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Cotroller.score);
		foreach (var image in new[] { "GameOver", "FinalScore", "Restart", "End Game" })
			Assert.Contains("  " + image + ": image", shown);
		Assert.Contains("  EndScore: text", shown);
		Assert.DoesNotContain("  Pause: image", shown);
		Assert.All(new[] { "spawn01", "spawn02", "spawn03", "spawn04", "spawn05" }, tag => Assert.False(GameObject.FindWithTag(tag).GetComponent<SpawnScript>().enabled));
	}

	[Fact]
	public void AfterTwentyFiveHitsTheShieldFallsAndTheGreenPlaneKeepsItsHealthForTenSeconds()
	{
		using var game = new Game();
		game.Run("play", "levelSix");
		// Every enemy with a live collider is held in the left lane at (-0.3, -0.5) to be shot,
		// while Guard keeps the rest off the plane, until the 25th kill.
		game.Frames(45, () =>
		{
			Game.Guard();
			foreach (var enemy in Engine.Objects.Where(o => o.GetComponent<EnemyScript>() != null && o.GetComponent<Collider2D>().enabled))
				Game.Place(enemy, -0.3f, -0.5f);
		}, () => EnemyScript.kills == 25);
		Assert.True(GameObject.Find("ProtectionShield").GetComponent<SpriteRenderer>().enabled);
		// Waits up to 3 s for the falling shield to reach the plane.
		game.Frames(3, Game.Guard, () => ProtectionShield.powerupFlag);
		float caught = Time.time;
		var shown = game.Run("wait 0.02", "show");
		Assert.Contains("  AirPlane 1: sprite at (0.00, -3.50) colour (0, 1, 0)", shown);
		Assert.Contains("  PowerUpTimer: image", shown);
		Assert.Contains("  Timer: text \"Time Left: 10\"", shown);
		Assert.DoesNotContain("  ProtectionShield:", shown);
		game.HitPlane("Stone(Clone)", "Enemy(Clone)", "BrownThreeEye(Clone)", "EnemyBullet(Clone)");
		game.HitPlane("Stone(Clone)", "Enemy(Clone)", "BrownThreeEye(Clone)", "EnemyBullet(Clone)");
		// Full health gives scale 0.5, so two hits under the shield take no health.
		Assert.Equal(0.5f, GameObject.Find("Health Bar").transform.localScale.x);
		game.Frames(6, Game.Guard, () => Time.time - caught > 5.5f);
		Assert.Contains("  Timer: text \"Time Left: 5\"", game.Run("show"));
		game.Frames(5, Game.Guard, () => Time.time - caught > 10.05f);
		shown = game.Run("show");
		Assert.Contains("  AirPlane 1: sprite at (0.00, -3.50)\n", shown);
		Assert.DoesNotContain("Timer", shown);

		// A second shield, caught with two health lost, lasts its ten seconds and keeps that health.
		Assert.Contains("8\n", game.HitPlane("Stone(Clone)") + game.HitPlane("Stone(Clone)"));
		// Sets the flag directly rather than catching a second pickup.
		ProtectionShield.powerupFlag = true;
		caught = Time.time;
		Assert.Contains("  Timer: text \"Time Left: 10\"", game.Run("wait 0.02", "show"));
		game.Frames(11, Game.Guard, () => !ProtectionShield.powerupFlag);
		Assert.InRange(Time.time - caught, 9.9f, 10.1f);
		// The shield held health at 8, so the first hit after it prints 7.
		Assert.Contains("7\n", game.HitPlane("Stone(Clone)"));
	}

	[Fact]
	public void AfterSixtyHitsTheLaserFallsAndOnceCaughtClimbsDestroyingWhatItMeets()
	{
		using var game = new Game();
		game.Run("play", "levelOne");
		// The next hit becomes the 60th.
		EnemyScript.kills = 59;
		game.Shoot("Enemy(Clone)");
		var pickup = GameObject.Find("LaserPowerUp");
		Assert.True(pickup.GetComponent<SpriteRenderer>().enabled);
		var laser = GameObject.Find("Laser");
		game.Frames(3, Game.Guard, () => laser.GetComponent<Laser>().enabled);
		Assert.False(pickup.GetComponent<SpriteRenderer>().enabled);
		Assert.Contains("  Laser: sprite at (0.00, -2.50)", game.Run("show"));
		// The caught laser starts at y -2.5 and climbs at 1 unit/s.
		Assert.Equal(-1, Game.Speed(laser), 1);
		var bullet = game.Ready("EnemyBullet(Clone)");
		// An enemy shot 0.6 above the laser is destroyed within one frame.
		Game.Place(bullet, 0, laser.transform.position.y + 0.6f);
		game.Run("wait 0.02");
		Assert.True(bullet == null);
		game.Frames(8, done: () => laser == null);
	}

	[Fact]
	public void AfterAHundredHitsTheBulletBoostGrowsAndSpeedsTheBulletsAndTheRedPlaneUntilItRunsOut()
	{
		using var game = new Game();
		game.Run("play", "levelOne");
		// The next hit becomes the 100th.
		EnemyScript.kills = 99;
		game.Shoot("Enemy(Clone)");
		Assert.True(GameObject.Find("BulletPowerUp").GetComponent<SpriteRenderer>().enabled);
		game.Frames(3, Game.Guard, () => BulletPowerUp.bulletPowerUpFlag);
		float caught = Time.time;
		// Lets the plane fire shots made after the pickup.
		game.Run("wait 0.3");
		var shown = game.Run("show");
		Assert.Contains("  AirPlane 1: sprite at (0.00, -3.50) colour (1, 0, 0)", shown);
		Assert.Contains("  PowerUpTimer: image", shown);
		Assert.Contains("  Timer: text \"Time Left: 10\"", shown);
		var bullet = Newest("PlayerBullet(Clone)");
		// Boosted shots have scale 2 and fly up at 10 units/s.
		Assert.Equal(2, bullet.transform.localScale.x);
		Assert.Equal(-10, Game.Speed(bullet), 1);
		game.Frames(61, Game.Guard, () => !BulletPowerUp.bulletPowerUpFlag);
		// The boost lasts about 60 s from the catch.
		Assert.InRange(Time.time - caught, 59.9f, 60.1f);
		// After 0.5 s the newest shot is back to scale 1 and 5 units/s.
		shown = game.Run("wait 0.5", "show");
		Assert.Contains("  AirPlane 1: sprite at (0.00, -3.50)\n", shown);
		Assert.DoesNotContain("Timer", shown);
		bullet = Newest("PlayerBullet(Clone)");
		Assert.Equal(1, bullet.transform.localScale.x);
		Assert.Equal(-5, Game.Speed(bullet), 1);
	}

	[Fact]
	public void EachPowerUpFallsOnlyAtItsOwnHitCount()
	{
		using var game = new Game();
		game.Run("play", "levelSix");
		var pickups = new[] { "ProtectionShield", "LaserPowerUp", "BulletPowerUp" }.Select(GameObject.Find).ToArray();
		// Each pair is the kill count set before one hit and how many pickups are then enabled in
		// order; the count grows because a pickup enabled earlier in the same game stays enabled.
		// The 26th hit shows none, the 25th the shield, the 60th adds the laser and the 100th the
		// bullet boost.
		foreach (var (hitsBefore, shown) in new[] { (25, 0), (24, 1), (59, 2), (99, 3) })
		{
			EnemyScript.kills = hitsBefore;
			game.Shoot("Enemy(Clone)", "BrownThreeEye(Clone)");
			Assert.Equal(hitsBefore + 1, EnemyScript.kills);
			for (int i = 0; i < pickups.Length; i++)
				Assert.Equal(i < shown, pickups[i].GetComponents<MonoBehaviour>()[0].enabled);
		}
	}

	[Fact]
	public void AfterAMinuteTheBossComesDownSweepsFiresItsCycleAndItsDeathCompletesTheLevel()
	{
		using var game = new Game();
		game.Run("play", "levelOne");
		// The boss appears close to the 60 s mark, and the spawn01, spawn06 and spawn11 objects
		// are gone.
		game.Frames(61, Game.Guard, () => GameObject.Find("Boss(Clone)") != null);
		Assert.InRange(Time.time, 59.9f, 60.2f);
		Assert.All(new[] { "spawn01", "spawn06", "spawn11" }, name => Assert.Null(GameObject.Find(name)));
		var boss = GameObject.Find("Boss(Clone)");
		Assert.Contains("  Boss Health: sprite at (-1.40, 2.41)", game.Run("show"));
		game.Frames(2, Game.Guard, () => boss.transform.position.y < 3.15f);
		game.Run("wait 0.5");
		// The boss stops between y 3 and 3.15, with Big_Enemy.speed at 0.
		Assert.Equal(0, Big_Enemy.speed);
		Assert.InRange(boss.transform.position.y, 3f, 3.15f);

		var seen = new HashSet<GameObject>(Game.All("EnemyBullet(Clone)"));
		var offsets = new List<float>();
		game.Frames(4, () =>
		{
			// HashSet.Add returns false for shots already seen, so only new shots are measured.
			foreach (var b in Game.All("EnemyBullet(Clone)").Where(seen.Add))
				offsets.Add((float)System.Math.Round(X(b) - X(boss), 1));
			Game.Guard();
		}, () => offsets.Count == 7);
		// One cycle is seven shots from -1.2 to 1.2 in steps of 0.4 relative to the boss.
		Assert.Equal(new[] { -1.2f, -0.8f, -0.4f, 0, 0.4f, 0.8f, 1.2f }, offsets.OrderBy(o => o));
		Assert.True(X(boss) > 0);

		var bar = GameObject.Find("Boss Health");
		game.Frames(15, () =>
		{
			// Holding the plane under the boss makes its shots hit until the boss's AudioSource
			// turns on, with the bar then at scale 0.05.
			Game.Place(Game.Plane, X(boss), -3.5f);
			Game.Guard();
		}, () => boss.GetComponent<AudioSource>().enabled);
		Assert.Equal(0.05f, bar.transform.localScale.x, 3);
		game.Frames(3, done: () => boss == null);
		var shown = game.Run("wait 0.02", "show");
		Assert.Equal(0, Time.timeScale);
		foreach (var image in new[] { "LevelCompleted", "Main Menu", "Next" })
			Assert.Contains("  " + image + ": image", shown);
		Assert.DoesNotContain("  Pause: image", shown);
		Assert.DoesNotContain("  Boss Health:", shown);
		// Killing the level 1 boss stores 1 under levelOne, which unlocks level 2.
		Assert.Equal(1, PlayerPrefs.GetInt("levelOne"));
		Assert.StartsWith("scene Level 2\n", game.Run("Next", "show"));
		Assert.DoesNotContain("  Lock 2: image", game.Run("MainMenu", "play", "show"));
	}

	[Fact]
	public void TheBossBarAndHealthStepByLevelHitsScoreMoreEachTimeAndItsDeathSavesTheNextUnlock()
	{
		string[] keys = levelButtons.Take(9).ToArray();
		for (int level = 1; level <= 10; level++)
		{
			using var game = new Game();
			// The 0.3 s wait lets a player shot exist for the collision below.
			game.Run("play", levelButtons[level - 1], "wait 0.3");
			// As SpawnScript does when its minute is up.
			GameObject.Find("Boss Spawn").GetComponent<Spawn_BigEnemy>().enabled = true;
			game.Run("wait 0.02", "wait 0.02");
			var boss = GameObject.Find("Boss(Clone)").GetComponent<Big_Enemy>();
			// Engine.Call invokes OnCollisionEnter2D directly with this collision, without
			// physics.
			var bullet = new Collision2D { gameObject = Game.All("PlayerBullet(Clone)")[0] };
			var bar = GameObject.Find("Boss Health").transform;
			// Hits per bar step: 5 on levels 1 and 2, 20 on level 10, 10 otherwise, and ten steps
			// empty the bar.
			int hitsAStep = level <= 2 ? 5 : level == 10 ? 20 : 10, score = Cotroller.score;
			for (int hit = 1; hit <= hitsAStep * 10; hit++)
			{
				Engine.Call(boss, "OnCollisionEnter2D", bullet);
				// Hit n adds 5 × n, so the first three hits add 5, 10 and 15.
				Assert.Equal(score += 5 * hit, Cotroller.score);
				// The bar stays at 0.5 until the last hit of a step, then shrinks by 0.05.
				if (hit == hitsAStep - 1 || hit == hitsAStep)
					Assert.Equal(hit == hitsAStep ? 0.45f : 0.5f, bar.localScale.x, 3);
				if (hit == hitsAStep * 9)
					Assert.Equal(-2.445f, bar.position.x, 3);
			}
			game.Run("wait 3");
			Assert.True(boss == null);
			for (int i = 0; i < keys.Length; i++)
				Assert.Equal(i == level - 1 ? level : 0, PlayerPrefs.GetInt(keys[i]));
		}
	}

	[Fact]
	public void TheBackgroundScrollsOnWithTimeAndStopsWhenPaused()
	{
		using var game = new Game();
		game.Run("play", "levelOne", "wait 1");
		var material = GameObject.Find("Background").GetComponent<Renderer>().material;
		float offset = material.mainTextureOffset.x;
		// The offset grows 0.5 per second and stays put while paused.
		Assert.InRange(offset, 0.5f, 0.52f);
		game.Run("wait 1");
		Assert.Equal(offset + 0.5f, material.mainTextureOffset.x, 3);
		offset = material.mainTextureOffset.x;
		game.Run("Pause", "wait 1");
		Assert.Equal(offset, material.mainTextureOffset.x);
	}
}

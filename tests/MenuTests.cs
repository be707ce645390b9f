/*
 * Drives the main menu, level selection and in-level menus with typed button commands, and checks
 * the scene name, the "show" listing, PlayerPrefs, AudioListener.volume and statics such as
 * mainmenuCode.ship. Each test has its own Game, so saved keys and statics start afresh. One test
 * calls Start again on the same Game to show that the saved best outlives a restart, since Start
 * resets statics but keeps the same PlayerPrefs file.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	static readonly string[] mainButtons = { "Play", "High Score", "Select Ships", "Controller", "PowerUps", "Exit", "More Games", "Rate Us" };

	/// <summary>
	/// A sub-panel is open when no main button is listed as an image and every given image is.
	/// </summary>
	static void OnlySubPanel(string shown, params string[] images)
	{
		foreach (var button in mainButtons)
			Assert.DoesNotContain("  " + button + ": image", shown);
		foreach (var image in images)
			Assert.Contains("  " + image + ": image", shown);
	}

	[Fact]
	public void PlayOpensTheLevelSelection()
	{
		using var game = new Game();
		Assert.StartsWith("scene levelselection", game.Run("play", "show"));
	}

	[Fact]
	public void HighScoreShowsTheSavedBestAndABetterOneFromPlayOnTheNextVisit()
	{
		using var game = new Game();
		var shown = game.Run("HighScore", "show");
		OnlySubPanel(shown, "Back", "HighScore Menu", "HighScore Image");
		// With nothing saved yet the best shows as 0.
		Assert.Contains("  Score: text \"0\"", shown);
		game.Run("Back", "play", "levelOne", "wait 1.5");
		game.Shoot("Enemy(Clone)");
		int best = Cotroller.score;
		Assert.Equal(5, best);
		// One enemy hit gives 5, which shows on the next visit and is stored under "High Score: ".
		Assert.Contains("  Score: text \"5\"", game.Run("Pause", "MainMenu", "HighScore", "show"));
		Assert.Equal(5, PlayerPrefs.GetInt("High Score: "));
	}

	[Fact]
	public void TheBestScoreSurvivesARestartAndALowerGameLeavesIt()
	{
		using var game = new Game();
		game.Run("play", "levelOne", "wait 1.5");
		game.Shoot("Enemy(Clone)");
		// The restart resets statics but keeps the same store, so 5 remains; the later game scores
		// 0 and leaves it.
		game.Start();
		Assert.Contains("  Score: text \"5\"", game.Run("HighScore", "show"));
		Assert.Contains("  Score: text \"5\"", game.Run("Back", "play", "levelOne", "wait 1", "Pause", "MainMenu", "HighScore", "show"));
	}

	[Fact]
	public void TheShipPickedWithDoneFliesAndBackRestoresTheEarlierPick()
	{
		using var game = new Game();
		var shown = game.Run("SelectShips", "show");
		OnlySubPanel(shown, "Back", "Hud", "Done", "Spaceship Bar", "Ship1", "Next");
		// Next then Done picks the second ship, which flies as AirPlane 2 with no AirPlane 1.
		game.Run("Next", "Done", "play", "levelOne", "wait 1");
		Assert.Contains("  AirPlane 2: sprite at (0.00, -3.50)", game.Run("show"));
		Assert.Null(GameObject.Find("AirPlane 1"));
		// Browsing then Back keeps the earlier pick, AirPlane 2.
		game.Run("MainMenu", "SelectShips", "Next", "Next", "Back", "play", "levelOne");
		Assert.Equal("AirPlane 2", Game.Plane.name);
	}

	[Fact]
	public void ShipBrowsingNeverStepsPastEitherEnd()
	{
		using var game = new Game();
		// Previous at index 0 stays at 0 and is hidden there.
		var shown = game.Run("SelectShips", "Previous", "show");
		Assert.Equal(0, mainmenuCode.ship);
		Assert.Contains("  Ship1: image", shown);
		Assert.DoesNotContain("  Previous: image", shown);
		for (int i = 1; i <= 6; i++)
			game.Run("Next");
		// The seventh Next stays at index 6 with Ship7 shown and Next hidden, and seven Previous
		// presses return to index 0.
		shown = game.Run("Next", "show");
		Assert.Equal(6, mainmenuCode.ship);
		Assert.Contains("  Ship7: image", shown);
		Assert.DoesNotContain("  Ship6: image", shown);
		Assert.DoesNotContain("  Next: image", shown);
		for (int i = 1; i <= 6; i++)
			game.Run("Previous");
		shown = game.Run("Previous", "show");
		Assert.Equal(0, mainmenuCode.ship);
		Assert.Contains("  Ship1: image", shown);
		Assert.Contains("  Next: image", shown);
		Assert.DoesNotContain("  Ship2: image", shown);
		Assert.DoesNotContain("  Previous: image", shown);
	}

	[Fact]
	public void TheControllerChoiceMovesThePlaneByTiltOrByTouch()
	{
		using var game = new Game();
		OnlySubPanel(game.Run("Controller", "show"), "Back", "Controller Bar", "Tilt", "Touch");
		Assert.StartsWith("scene Main", game.Run("TiltController", "show"));
		game.Run("play", "levelOne", "tilt 0.5", "Righttrue", "wait 1");
		// With tilt chosen and tilt 0.5, the plane reaches x 2.55 after 1 s.
		Assert.Equal(2.55f, Game.Plane.transform.position.x, 2);
		game.Run("tilt 0", "MainMenu", "TouchController", "play", "levelOne", "tilt 0.5", "Righttrue", "wait 1", "Rightfalse", "wait 1");
		Assert.Equal(1, mainmenuCode.setController);
		// With touch chosen (setController 1), holding right for 1 s takes the plane to 5.1, and
		// left for 0.5 s brings it back to 2.5.
		Assert.Equal(5.1f, Game.Plane.transform.position.x, 2);
		game.Run("lefttrue", "wait 0.5", "leftfalse");
		Assert.Equal(2.5f, Game.Plane.transform.position.x, 2);
	}

	[Fact]
	public void PowerUpsShowsTheArmory()
	{
		using var game = new Game();
		OnlySubPanel(game.Run("PowerUps", "show"), "Back", "ArmoryBar", "ShieldPowerUp", "LaserPowerUp", "BulletPowerUp");
	}

	[Fact]
	public void ExitAsksThenNoReturnsToTheMenuAndYesQuits()
	{
		using var game = new Game();
		OnlySubPanel(game.Run("Exit", "show"), "Exit Panel");
		var shown = game.Run("no", "show");
		foreach (var button in mainButtons)
			Assert.Contains("  " + button + ": image", shown);
		Assert.DoesNotContain("Exit Panel", shown);
		game.Run("Exit", "yes");
		// Yes sets Engine.quit.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheSoundChoiceCarriesIntoTheLevelAndAMutedPlayerStaysMutedThroughPause()
	{
		using var game = new Game();
		var shown = game.Run("SoundOff", "show");
		// Muted, the listener volume is 0 and the On button shows, in the menu and in the level.
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("  On: image", shown);
		Assert.DoesNotContain("  Off: image", shown);
		shown = game.Run("play", "levelOne", "show");
		Assert.Contains("  On: image", shown);
		Assert.DoesNotContain("  Off: image", shown);
		game.Run("Pause", "Resume");
		Assert.Equal(0, AudioListener.volume);
		shown = game.Run("SoundOn", "show");
		Assert.Equal(1, AudioListener.volume);
		Assert.Contains("  Off: image", shown);
		Assert.DoesNotContain("  On: image", shown);
		// Unmuted, Pause sets volume 0 and Resume restores 1; while muted, Pause and Resume keep
		// it at 0.
		game.Run("Pause");
		Assert.Equal(0, AudioListener.volume);
		game.Run("Resume");
		Assert.Equal(1, AudioListener.volume);
		game.Run("MainMenu", "SoundOff");
		Assert.Equal(0, AudioListener.volume);
		game.Run("SoundOn");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void EachLevelButtonOpensItsLevelAndBackGoesToMain()
	{
		using var game = new Game();
		string[] buttons = { "levelOne", "levelTwo", "levelThree", "levelFour", "levelFive", "levelSix", "levelSeven", "levelEight", "levelNine", "levelTen" };
		for (int i = 0; i < buttons.Length; i++)
		{
			Assert.StartsWith("scene Level " + (i + 1) + "\n", game.Run("play", buttons[i], "show"));
			// Level n loads as build index n + 1.
			Assert.Equal(i + 2, Application.loadedLevel);
			game.Run("Pause", "MainMenu");
		}
		Assert.StartsWith("scene Main", game.Run("play", "Back", "show"));
	}

	[Fact]
	public void ALockOpensOnlyWhenTheKeyOfTheLevelBeforeHoldsThatLevelsNumber()
	{
		using var game = new Game();
		string[] keys = { "levelOne", "levelTwo", "levelThree", "levelFour", "levelFive", "levelSix", "levelSeven", "levelEight", "levelNine" };
		for (int i = 0; i < keys.Length; i++)
			PlayerPrefs.SetInt(keys[i], i % 2 == 0 ? i + 1 : i + 2);
		var shown = game.Run("play", "show");
		for (int i = 0; i < keys.Length; i++)
			Assert.Equal(i % 2 == 0, !shown.Contains("  Lock " + (i + 2) + ": image"));
	}

	[Fact]
	public void PauseFreezesTimeMovementAndFiringUntilResume()
	{
		using var game = new Game();
		game.Run("play", "levelOne", "wait 1");
		var shown = game.Run("Pause", "show");
		foreach (var image in new[] { "Pause Menu", "Resume", "Restart", "Exit" })
			Assert.Contains("  " + image + ": image", shown);
		Assert.DoesNotContain("  Pause: image", shown);
		Assert.Equal(0, Time.timeScale);
		game.Run("tilt 1", "wait 1");
		// While paused, tilt and waiting change nothing in the listing.
		Assert.Equal(shown, game.Run("show"));
		shown = game.Run("Resume", "show");
		Assert.Contains("  Pause: image", shown);
		Assert.DoesNotContain("  Pause Menu: image", shown);
		game.Run("wait 0.2");
		// After Resume, tilt 1 moves the plane within 0.2 s.
		Assert.NotEqual(0, Game.Plane.transform.position.x);
		Assert.NotEqual(shown, game.Run("show"));
	}

	[Fact]
	public void RestartReloadsTheLevelWithNoScoreAndExitMainMenuAndEndGameGoToMain()
	{
		using var game = new Game();
		game.Run("play", "levelThree", "wait 1.5");
		game.Shoot("Enemy(Clone)");
		var shown = game.Run("Pause", "Restart", "show");
		Assert.StartsWith("scene Level 3\n", shown);
		Assert.Contains("  Score: text \"Score: 0\"", shown);
		// Restart reloads level 3 with score 0 and time running again.
		Assert.Equal(1, Time.timeScale);
		foreach (var exit in new[] { "Exit", "MainMenu", "EndGame" })
			Assert.StartsWith("scene Main", game.Run("Pause", exit, "show", "play", "levelThree"));
	}

	[Fact]
	public void NextOpensTheFollowingLevelAndNothingFromLevelTen()
	{
		using var game = new Game();
		game.Run("play", "levelOne");
		for (int level = 2; level <= 10; level++)
			Assert.StartsWith("scene Level " + level + "\n", game.Run("Next", "show"));
		// Next on level 10 stays on level 10.
		Assert.StartsWith("scene Level 10\n", game.Run("Next", "show"));
	}
}

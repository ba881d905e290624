/*
 * Drives the game through the console commands of the Play base, with one fact per thing a player
 * does: the menus, the options, choosing a season and a level, moving the ball, rings, the HUD,
 * the pause menu, the end screen, the moving block and audio. Each fact sends command strings
 * through Do. It then checks the printed screen, the single object line that Line returns, the
 * saved PlayerPrefs values or component fields. Facts that play a level call PlayLevel first, so
 * that objects such as bounce or ring1 exist before they are looked up.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played through the example's levels.
/// </summary>
public class Jobs : Play
{
	[Fact]
	public void MainMenuShowsItsButtonsAndQuitEnds ()
	{
		string screen = Do ("show");
		foreach (string button in new[] { "Play Game", "Options", "About", "Quit" })
			Assert.Contains ("button \"" + button + "\"", screen);
		Do ("click Quit");
		// Clicking Quit must set the engine's quit flag.
		Assert.True (Engine.quit);
	}

	[Fact]
	public void OptionsAreSavedAndShownAtTheNextStart ()
	{
		// Each click that changes screen is followed by frames before the next click on that
		// screen.
		Do ("click Options", "frames", "click Touch-button", "click Sound Off", "click Music Off", "click << Back");
		// Restart keeps the prefs file, so the checks below pass only for values that were saved.
		Restart ();
		string screen = Do ("click Options", "frames", "show");
		// Choosing Touch-button also turns Accelerometer off, as the two form a radio pair.
		Assert.Contains ("toggle off \"Accelerometer\"", screen);
		Assert.Contains ("toggle on \"Touch-button\"", screen);
		Assert.Contains ("toggle on \"Sound Off\"", screen);
		Assert.Contains ("toggle on \"Music Off\"", screen);
	}

	[Fact]
	public void AboutShowsCreditsOpensTheWebsiteAndReturnsToANewMenu ()
	{
		// The menu object from before About is kept to show that coming back builds a new one.
		GUIMenu first = Menu;
		Do ("click About", "frames");
		Assert.Contains ("label \"Developers\"", Do ("show"));
		Assert.Contains ("open http://www.studio.example/", Do ("click Website"));
		// Pressing and releasing Escape leaves the About screen.
		Do ("key Escape", "frames", "unkey Escape", "frames");
		Assert.Contains ("button \"Play Game\"", Do ("show"));
		Assert.NotSame (first, Menu);
	}

	[Fact]
	public void SeasonsShowTheirScoresAndOpenLevelSelectAtTheirPage ()
	{
		// Levels 1 and 20 count for season 1 (3000 + 100 = 3100) and level 21 for season 2 (500).
		PlayerPrefs.SetInt ("level_1_score", 3000);
		PlayerPrefs.SetInt ("level_20_score", 100);
		PlayerPrefs.SetInt ("level_21_score", 500);
		string screen = Do ("click Play Game", "frames", "show");
		Assert.Contains ("label \"Season 1 /  3100\"", screen);
		Assert.Contains ("label \"Season 2 /  500\"", screen);
		Do ("click Season 2", "frames");
		// Season 2 opens on its own first page, list3, at x 0; season 1 uses list1 and list2.
		Assert.Contains ("texture \"list3\" (0, 0,", Do ("show"));
		Do ("click << Back", "frames", "click << Back", "frames");
		Assert.Contains ("button \"Play Game\"", Do ("show"));
	}

	[Fact]
	public void LevelSelectShowsRecordsPagesAndLoadsTheChosenLevel ()
	{
		PlayerPrefs.SetInt ("level_1_score", 3000);
		PlayerPrefs.SetInt ("level_1_drop", 3);
		PlayerPrefs.SetInt ("level_1_total", 5);
		string page = Do ("click Play Game", "frames", "click Season 1", "frames", "show");
		// A level button reads level / drops/total / score, and level 2 is open with zeros because
		// level 1 has a score.
		Assert.Contains ("button \"1  /   3/5 /   3000\"", page);
		Assert.Contains ("button \"2  /   0/0 /   0\"", page);
		Assert.Contains ("button \"btn_lock\"", page);
		// A swipe of -300 followed by 60 frames settles on the second page, list2.
		Do ("swipe -300", "frames 60");
		Assert.Contains ("texture \"list2\" (0, 0,", Do ("show"));
		Do ("key Escape", "frames", "unkey Escape", "frames", "click Season 1", "frames");
		Do ("click 2");
		Assert.Contains ("texture \"listload\"", Do ("show"));
		// The loading texture is shown and the level_2 scene is loaded.
		Assert.Equal ("level_2", Application.loadedLevelName);
	}

	[Fact]
	public void TiltMovesTheBallAndATouchJumpsIt ()
	{
		PlayLevel ();
		// In the default accelerometer mode the jump button is hidden.
		Assert.Contains ("GUITexture hidden", Line ("btnjump"));
		Do ("tilt -2", "frames 10");
		Assert.Contains ("velocity (1.5, 0, 0)", Line ("bounce"));
		// A touch jumps only together with a hit on Plane, and the jump gives a y velocity of 7.
		Do ("touch 600 300", "hit Plane");
		Assert.Contains ("velocity (9, 7, 0)", Line ("bounce"));
		// The ball's rotation changes.
		Assert.DoesNotContain ("rotation (0, 0, 0)", Line ("ball"));
	}

	[Fact]
	public void TouchButtonsAndKeysMoveAndJumpTheBall ()
	{
		Do ("click Options", "frames", "click Touch-button", "click << Back", "frames");
		PlayLevel ();
		Assert.Contains ("GUITexture shown", Line ("btnleft"));
		Do ("key D", "frames 10", "unkey D");
		Assert.Contains ("velocity (1.5, 0, 0)", Line ("bounce"));
		// A held touch at (1000, 100) must turn the x velocity negative.
		Do ("touch 1000 100", "frames 30");
		Assert.Contains ("velocity (-", Line ("bounce"));
		Do ("key W", "hit Plane");
		Assert.Equal (7, GameObject.Find ("bounce").GetComponent<Rigidbody> ().velocity.y);
	}

	[Fact]
	public void ARingCountsOnceAndTheFinishSavesTheRun ()
	{
		PlayLevel ();
		// A second pass through the same ring must not count again: dropring stays 1 and the ring
		// turns red.
		Do ("pass ring1", "pass ring1");
		Assert.Contains ("colour (1, 0, 0, 1)", Line ("ring1"));
		Assert.Contains ("audio played", Line ("RingSound"));
		Assert.Equal (1, GameObject.Find ("Setings_lvl").GetComponent<Setings_lvl> ().dropring);
		Do ("frames 27", "pass finish");
		// One ring is worth 1000 and the time bonus is 5000 less 50 here, the same value the end
		// screen shows as 0.5 s giving 4950.
		Assert.Equal (1000 + 5000 - 50, PlayerPrefs.GetInt ("level_1_score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level_1_drop"));
		// The drop count is 1 out of the level's 5 rings.
		Assert.Equal (5, PlayerPrefs.GetInt ("level_1_total"));
		Assert.Contains ("label \"Completed 1 level\"", Do ("show"));
	}

	[Fact]
	public void TheHudShowsLevelRingsAndTimeUntilPaused ()
	{
		PlayLevel ();
		string hud = Do ("show");
		Assert.Contains ("label \"  1\"", hud);
		Assert.Contains ("button \" \"", hud);
		// The HUD labels at x 205.92 and 1186.4 show rings left (5) and time (0).
		Assert.Contains ("label \"5\" (205.92", hud);
		Assert.Contains ("label \"3\" (593.2", hud);
		Assert.Contains ("label \"0\" (1186.4", hud);
		Assert.Contains ("label \" Touch the screen to jump \"", hud);
		Assert.Contains ("label \"FPS = ", hud);
		// After three rings the rings label drops to 2, the finish texture appears and the time
		// label reaches 1.
		hud = Do ("pass ring1", "pass ring2", "pass ring3", "frames 60", "show");
		Assert.Contains ("label \"2\" (205.92", hud);
		Assert.Contains ("texture \"finpng\"", hud);
		Assert.Contains ("label \"1\" (1186.4", hud);
		// After the Menu key, the up texture is no longer drawn.
		Assert.DoesNotContain ("texture \"up\"", Do ("key Menu", "frames", "show"));
	}

	[Fact]
	public void PauseFreezesTheLevelAndResumeTakesUpChangedOptions ()
	{
		PlayLevel ();
		// The click at (150, 47) lands on the HUD's blank pause button.
		string menu = Do ("click 150 47", "frames", "show");
		Assert.Contains ("label \"Pausa\"", menu);
		foreach (string button in new[] { "Resume", "Restart", "Select level", "Options", "Quit" })
			Assert.Contains ("button \"" + button + "\"", menu);
		string block = Line ("block");
		Do ("frames 30");
		// The block's line stays the same over 30 paused frames.
		Assert.Equal (block, Line ("block"));
		// Options changed from the pause menu must take effect on Resume: the jump button is
		// shown, the jump sound is muted and the block moves again.
		Do ("click Options", "frames", "click Touch-button", "click Sound Off", "click << Back", "frames", "click Resume", "frames");
		Assert.Contains ("GUITexture shown", Line ("btnjump"));
		Assert.Contains ("muted", Line ("JumpSound"));
		Assert.NotEqual (block, Line ("block"));
	}

	[Fact]
	public void TheEndScreenCountsUpInTurnAndGoesToTheNextLevel ()
	{
		PlayLevel ();
		string end = Do ("pass ring1", "frames 28", "pass finish", "frames 100", "show");
		Assert.Contains ("label \"Completed 1 level\"", end);
		// The end screen counts up in turn, so 100 frames after the finish the total is still 0
		// and the rings line is not yet shown.
		Assert.Contains ("label \"Total score: 0\"", end);
		Assert.DoesNotContain ("Rings: 1 / 5 = 1000\"", end);
		end = Do ("frames 700", "show");
		Assert.Contains ("label \"Rings: 1 / 5 = 1000\"", end);
		Assert.Contains ("label \"Time: 0.5 / 35 c = 4950\"", end);
		// The ring's 1000 plus the time bonus of 4950 gives 5950, which is a high score because no
		// score was saved before.
		Assert.Contains ("label \"Total score: 5950\"", end);
		Assert.Contains ("label \"New High Score! \"", end);
		Do ("click Next level", "frames");
		Assert.Equal ("level_2", Application.loadedLevelName);
		Assert.Equal (2, Menu.curetlevel);
		// A finish with no ring at 0.5 s: the time bonus alone.
		Assert.Contains ("label \"Total score: 4950\"", Do ("frames 29", "pass finish", "frames 700", "show"));
	}

	[Fact]
	public void TheBlockGoesToTheOtherMarkerAndBackSlowingAtTheEnds ()
	{
		PlayLevel ();
		// The blockFin marker is not drawn.
		Assert.Contains ("renderer hidden", Line ("blockFin"));
		Transform block = GameObject.Find ("block").transform;
		List<float> x = new List<float> ();
		// The block's x is recorded for 300 frames to find where it turns.
		for (int i = 0; i < 300; i++) {
			Do ("frames");
			x.Add (block.position.x);
		}
		int turn = x.IndexOf (x.Max ());
		Assert.InRange (x[turn], 26f, 26.05f);
		// The step just before the turn must be smaller than an early step, so the block slows
		// near the end.
		Assert.True (x[turn] - x[turn - 1] < x[10] - x[9]);
		// After the turn the block goes back to about x 20.
		Assert.InRange (x.Skip (turn).Min (), 19.95f, 20.05f);
	}

	[Fact]
	public void MusicAndSoundsFollowTheirOptions ()
	{
		Do ("click Options", "frames", "click Sound Off", "click Music Off", "click << Back", "frames");
		Assert.Contains ("audio played muted", Line ("MusicSound"));
		Do ("click Play Game", "frames", "click Season 1", "frames");
		// Going through more screens must leave a single MusicSound object.
		Assert.Single (Do ("objects").Split ('\n'), l => l.StartsWith ("MusicSound"));
		Do ("click 1", "frames", "hit Plane");
		Assert.Contains ("audio played muted", Line ("JumpSound"));
	}
}

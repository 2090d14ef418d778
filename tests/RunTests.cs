/*
 * xUnit tests of a run, each starting a game from saved values with Game.Start and feeding
 * GameScene.Play a script of button presses and commands such as "wait" seconds, "tilt", "jump",
 * "ramp" and "fall", or else stepping EngineHost and setting Input directly. Results are read from
 * the player's fields, the text of scene.State(), saved PlayerPrefs and the objects
 * EngineHost.objects holds. Running gives the common start: NewGame pressed and 3.5 s waited.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests {
	/// <summary>
	/// Prefs takes the form Game.Start takes, such as "Daoju_rebirth=1", with several keys
	/// separated by spaces.
	/// </summary>
	static GameScene Running(string prefs = "") {
		return Game.Start(prefs).Play("NewGame", "wait 3.5");
	}

	/// <summary>
	/// Searches every object EngineHost knows for one with this name that is active in the
	/// hierarchy, so an object that is hidden itself or under an inactive parent does not count.
	/// </summary>
	static bool Shown(GameScene scene, string name) {
		return EngineHost.objects.Any(go => go.name == name && go.activeInHierarchy);
	}

	[Fact]
	public void RunCountsDownThenMovesTheRoadAndShowsMilestonesAndTheRecord() {
		// A stored record of 30 lets the test see the record banner appear once this run passes
		// 30.
		GameScene scene = Game.Start("HighestScore_maxdistance=30").Play("NewGame");
		Assert.Contains("ui_game_321: 3", scene.State());
		Assert.Contains("ui_game_321: 2", scene.Play("wait 1").State());
		// 2.9 s after NewGame the countdown still holds the distance at 0.
		Assert.Equal(0, scene.Play("wait 1.9").player.GameDistance);
		scene.Play("wait 1.5");
		Assert.DoesNotContain("ui_game_321", scene.State());
		// At 4.4 s the run has covered 20 to 30. manmenusence's z stays within 1 of minus the
		// distance, so that object moves back as the distance grows.
		Assert.InRange(scene.player.GameDistance, 20, 30);
		Assert.InRange(scene.player.GameDistance + scene.player.manmenusence.transform.position.z, -1, 1);
		Assert.False(Shown(scene, "UI_Game_BreakRecord_Ani"));
		// By 4.9 s the distance has passed the record of 30, so the banner shows.
		Assert.True(Shown(scene.Play("wait 0.5"), "UI_Game_BreakRecord_Ani"));
		// Milestone labels: 500 m is shown at 28.3 s after NewGame and 1000 m at 53.3 s.
		Assert.Contains("UI_Game_BreakThrough_Label: 500m", scene.Play("wait 23.4").State());
		Assert.Contains("UI_Game_BreakThrough_Label: 1000m", scene.Play("wait 25").State());
	}

	[Fact]
	public void SteeringFollowsTheTiltButNeverPastTwelve() {
		// Half a second of full right tilt moves x only partway. Five more seconds hold it at
		// exactly 12 (to 3 decimals), and ten seconds of full left tilt end at -12.
		GameScene scene = Running().Play("tilt 1", "wait 0.5");
		Assert.InRange(scene.player.transform.position.x, 0.5f, 11f);
		Assert.Equal(12f, scene.Play("wait 5").player.transform.position.x, 3);
		Assert.Equal(-12f, scene.Play("tilt -1", "wait 10").player.transform.position.x, 3);
	}

	[Fact]
	public void JumpPlaysJumpThenRunsAgainOnLanding() {
		GameScene scene = Running().Play("jump");
		Assert.Equal("Jump", scene.player.playeranimation[0].clip);
		scene.Play("wait 1");
		Assert.Equal("Move", scene.player.playeranimation[0].clip);
		Assert.Equal(0, scene.player.JumpState);
	}

	[Fact]
	public void TouchAtTheTopOfTheScreenDoesNotJump() {
		GameScene scene = Running();
		// A touch at y 900 on the stub's 960-pixel-high screen, with Jump down for this single
		// step, must not start a jump.
		Input.mousePosition = new Vector3(320, 900, 0);
		Input.buttonsDown.Add("Jump");
		EngineHost.Step();
		Assert.Equal(0, scene.player.JumpState);
	}

	[Fact]
	public void JumpLandsInARunStartedAfterAnotherScreen() {
		// Help and Back before the run check that a jump still lands at y 0 with JumpState 0 when
		// the run follows another screen.
		GameScene scene = Game.Start().Play("Help", "Back", "NewGame", "wait 3.5", "jump", "wait 1");
		Assert.Equal(0, scene.player.JumpState);
		Assert.Equal(0f, scene.player.transform.position.y);
	}

	[Fact]
	public void RampFliesOverSkyBurgersAndLandsWithSmokeAndSound() {
		GameScene scene = Running().Play("ramp");
		Assert.True(scene.player.isFly);
		Assert.Equal("Fly", scene.player.playeranimation[0].clip);
		// The ramp puts one kongzhonghanbao clone and four Gem clones in the scene, and State
		// lists them.
		Assert.Contains("kongzhonghanbao(Clone)x1 Gem(Clone)x4", scene.State());
		// After 4.5 s the player has landed: smoke is shown, acLand has played as a one-shot, and
		// a jump then works as it does on the road.
		scene.Play("wait 4.5");
		Assert.False(scene.player.isFly);
		Assert.True(Shown(scene, "SmokeEffect(Clone)"));
		Assert.Contains(scene.player.acLand, AudioSource.oneShots);
		Assert.Equal("Jump", scene.Play("jump").player.playeranimation[0].clip);
		scene.Play("wait 1");
		Assert.Equal("Move", scene.player.playeranimation[0].clip);
		Assert.Equal(0, scene.player.JumpState);
	}

	[Fact]
	public void SpeedDaojuOnTheRoadGivesTheBonusBlinksAtItsEndThenTheLookComesBack() {
		GameScene scene = Running().Play("tilt 1");
		Renderer body = scene.player.player_body[0].renderer;
		// Steers right for up to 300 steps until a speed item is picked up, then tilts left.
		for (int i = 0; i < 300 && !scene.player.isSpeed(); i++)
			EngineHost.Step();
		scene.Play("tilt -1");
		Assert.Equal(scene.player.player_speedmat, body.material);
		Assert.Contains("speed lines=", scene.State());
		Assert.DoesNotContain("speed lines=0", scene.State());
		Assert.Equal(scene.player.flyzspeed, scene.player.Speed);
		bool blinkedEarly = false, blinkedLate = false;
		// Runs 225 steps (7.5 × 30). The renderer may be off only once speed_daoju_timer is 2.5 or
		// less, and must be off at least once then. At step 120, the speed-line count in State
		// must equal platformcreator's child count.
		for (int i = 0; i < 7.5f * 30; i++) {
			EngineHost.Step();
			if (!body.enabled)
				if (scene.player.speed_daoju_timer > 2.5f) blinkedEarly = true; else blinkedLate = true;
			if (i == 4 * 30)
				Assert.Contains("speed lines=" + scene.player.platformcreator.transform.Cast<Transform>().Count(), scene.State());
		}
		Assert.False(blinkedEarly);
		Assert.True(blinkedLate);
		Assert.False(scene.player.isSpeed());
		Assert.Equal(scene.player.player_normalmat[0], body.material);
		Assert.True(body.enabled);
		Assert.Contains("speed lines=0", scene.State());
		Assert.Equal(scene.player.normalspeed, scene.player.Speed);
	}

	[Fact]
	public void MagnetRunsForItsLevelsTimeThenStops() {
		GameScene scene = Running();
		// Level 2 sets how long the magnet lasts: it is still on after 6.9 s, and by 7.1 s it is
		// off along with its effect and background sound.
		scene.player.Daoju_level_citie = 2;
		scene.player.startCitie();
		Assert.True(scene.player.citie_effect.gameObject.active);
		Assert.True(scene.player.asCiTieBG.isPlaying);
		scene.Play("wait 6.9");
		Assert.True(scene.player.isCitie());
		scene.Play("wait 0.2");
		Assert.False(scene.player.citie_effect.gameObject.active);
		Assert.False(scene.player.asCiTieBG.isPlaying);
	}

	[Fact]
	public void FallEndsTheRunSavesReportsAndPromptsForRatingADayAfterTheFirstGameOver() {
		// Falling 4.5 s after NewGame ends the run. The distance of 20 to 40 is saved as both last
		// and best, and it is reported to GameCenterBinding as the "score" best.
		GameScene scene = Running().Play("wait 1", "fall");
		Assert.Contains("screens:ui_score_end", scene.State());
		Assert.Contains("Total Distance: [FFC400]", scene.State());
		int distance = PlayerPrefs.GetInt("HighestScore_lastdistance");
		Assert.InRange(distance, 20, 40);
		Assert.Equal(distance, PlayerPrefs.GetInt("HighestScore_maxdistance"));
		Assert.Equal(distance, GameCenterBinding.bestScores["score"]);
		Assert.False(scene.player.UI_Prompt.active);
		// A rating_time two days back makes the next game over show the rating prompt, which the
		// first game over did not. That run falls a second sooner and leaves the best distance
		// unchanged.
		PlayerPrefs.SetString("rating_time", System.DateTime.Now.AddDays(-2).ToString());
		scene.Play("NewGame", "wait 3.5", "fall");
		Assert.True(scene.player.UI_Prompt.active);
		Assert.Equal(distance, PlayerPrefs.GetInt("HighestScore_maxdistance"));
	}

	[Fact]
	public void RebirthGoesOnFlyingOnceARunOrAsksToGoToTheStore() {
		// With one saved rebirth, pressing Rebirth after the fall returns to the run, flying, and
		// uses up the item.
		GameScene scene = Running("Daoju_rebirth=1").Play("fall", "Rebirth");
		Assert.Contains("screens:ui_game", scene.State());
		Assert.True(scene.player.isFly);
		Assert.Equal(0, PlayerPrefs.GetInt("Daoju_rebirth"));
		// A second fall in the same run offers no Rebirth. In a new run with no rebirth left,
		// Rebirth asks to go to the store: GoStoreNo leaves only ui_score_end on the screens line
		// (the line break ends it), and GoStoreYes opens the burger store.
		scene.Play("wait 5", "fall");
		Assert.Null(scene.Find("Rebirth"));
		scene.Play("NewGame", "wait 3.5", "fall", "Rebirth", "GoStoreNo");
		Assert.Contains("screens:ui_score_end\n", scene.State());
		scene.Play("Rebirth", "GoStoreYes");
		Assert.Contains("screens:ui_store_hamber", scene.State());
	}

	[Fact]
	public void StartBoostBoughtInTheCountdownGivesItsBonusWhenTheRunStarts() {
		// Buying StartSpeed2 during the countdown removes StartSpeed1 and spends the saved item,
		// but speed starts only with the run. 3 s later its timer reads 19.5 to 20, whereas
		// StartSpeed1's reads 3.5 to 4.
		GameScene scene = Game.Start("Daoju_startspeed1=1 Daoju_startspeed2=1").Play("NewGame", "StartSpeed2");
		Assert.Null(scene.Find("StartSpeed1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Daoju_startspeed2"));
		Assert.False(scene.player.isSpeed());
		scene.Play("wait 3");
		Assert.InRange(scene.player.speed_daoju_timer, 19.5f, 20f);
		scene = Game.Start("Daoju_startspeed1=1").Play("NewGame", "StartSpeed1", "wait 3");
		Assert.InRange(scene.player.speed_daoju_timer, 3.5f, 4f);
	}

	[Fact]
	public void RoadPlatformsComeAheadAndGoBehind() {
		// Every platform under platformcreator lies between z -50 and 200. After 10 s the first
		// one is gone and the farthest lies between 150 and 200, so platforms are added ahead and
		// removed behind.
		GameScene scene = Running();
		Transform[] first = scene.player.platformcreator.transform.Cast<Transform>().ToArray();
		Assert.All(first, t => Assert.InRange(t.position.z, -50, 200));
		scene.Play("wait 10");
		Transform[] later = scene.player.platformcreator.transform.Cast<Transform>().ToArray();
		Assert.DoesNotContain(later, t => t == first[0]);
		Assert.InRange(later.Max(t => t.position.z), 150, 200);
		Assert.All(later, t => Assert.InRange(t.position.z, -50, 200));
	}
}

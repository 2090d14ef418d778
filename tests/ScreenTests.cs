/*
 * xUnit tests of the menus, store and dialogs. Each starts a game with Game.Start, optionally with
 * saved values and a second string of settings such as "isiOS=false". It then presses buttons by
 * name through GameScene.Play and checks the screens line, label texts, PlayerPrefs, the player's
 * fields and what Game.Out has logged. Screens takes the first line of State(), which lists the
 * shown screens after "screens:", and Label reads the UILabel of the one active object with a
 * given name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests {
	static string Screens(GameScene scene) {
		return scene.State().Split('\n')[0];
	}

	/// <summary>
	/// Single throws when no active object or more than one has the name, so a test fails on a
	/// hidden or duplicated label as well as on a wrong text.
	/// </summary>
	static string Label(GameScene scene, string name) {
		return EngineHost.objects.Single(go => go.name == name && go.activeInHierarchy).GetComponent<UILabel>().text;
	}

	[Fact]
	public void PauseShowsDistanceAndBurgersAndResumeCountsDownAgain() {
		// Paused 4 s after NewGame, the screen shows the rounded distance in metres and 0 burgers,
		// and a further second of waiting leaves the distance unchanged. Resume runs the 3, 2, 1
		// count again before the distance grows by more than 5.
		GameScene scene = Game.Start().Play("NewGame", "wait 4", "Pause");
		Assert.Equal("screens:ui_pause", Screens(scene));
		Assert.Equal("Distance:\n[FFC400]" + Mathf.Round(scene.player.GameDistance) + "m", Label(scene, "UI_Pause_llbScore"));
		Assert.Equal("Hamberger:\n[FFC400]0", Label(scene, "UI_Pause_llbHamber"));
		float distance = scene.player.GameDistance;
		Assert.Equal(distance, scene.Play("wait 1").player.GameDistance);
		Assert.Contains("ui_game_321: 3", scene.Play("Resume").State());
		Assert.True(scene.Play("wait 3.5").player.GameDistance > distance + 5);
		Assert.Equal("screens:ui_mainmenu", Screens(scene.Play("Pause", "MainMenu")));
	}

	[Fact]
	public void PauseIsIgnoredDuringTheCountdown() {
		// Both the Pause button and the "pause" command, which AppToBackgroundPausesTheRun shows
		// pausing a run, do nothing during the countdown.
		GameScene scene = Game.Start().Play("NewGame", "Pause", "pause");
		Assert.Equal("screens:ui_game", Screens(scene));
	}

	[Fact]
	public void HelpAndBackAndMoreGameHidesItselfAndMovesStarAndSound() {
		GameScene scene = Game.Start();
		// State writes a button as its name, its [sprite] and @x,y. With default settings Sound
		// sits at 50,-35 and Star at -50,-35, and MoreGame is absent.
		Assert.Contains("Sound[soundno]@50,-35", scene.State());
		Assert.Contains("Star@-50,-35", scene.State());
		Assert.Null(scene.Find("MoreGame"));
		Assert.Equal("screens:ui_help", Screens(scene.Play("Help")));
		Assert.Equal("screens:ui_mainmenu", Screens(scene.Play("Back")));
	}

	[Fact]
	public void HighScoresShowLastAndBestAndTotalBurgers() {
		// Each saved value lands in its label: last run 12 m and 3 burgers, best 99 m and 7
		// burgers, and 55 burgers in total.
		GameScene scene = Game.Start("HighestScore_lastdistance=12 HighestScore_lasthamber=3 HighestScore_maxdistance=99 HighestScore_maxhamber=7 TotalHambers=55").Play("HighScore");
		Assert.Equal(new[] { "[FFC400]55", "Distance:12m", "Hamburgers:3", "Distance:99m", "Hamburgers:7" },
			new[] { "totalHamber", "label1", "label2", "label3", "label4" }.Select(n => Label(scene, "UI_HighestScore_" + n)));
		Assert.Equal("screens:ui_mainmenu", Screens(scene.Play("Back")));
	}

	[Fact]
	public void BackReturnsThroughTheScreenStack() {
		// Back walks the stack in reverse: from the money store to the burger store with its
		// scroll view, then to the score screen the store was opened from.
		GameScene scene = Game.Start().Play("NewGame", "wait 3.5", "fall", "Store", "MoneyStore");
		Assert.Equal("screens:ui_store_money", Screens(scene));
		Assert.Equal("screens:ui_store_hamber ui_score_hamber_scorllview", Screens(scene.Play("Back")));
		Assert.Equal("screens:ui_score_end", Screens(scene.Play("Back")));
	}

	[Fact]
	public void SoundSwitchesSpriteAndVolumeAndIsKeptAcrossRestarts() {
		GameScene scene = Game.Start().Play("Sound");
		Assert.Contains("Sound[soundoff]", scene.State());
		Assert.Equal(0, scene.player.asMenuBG.volume);
		// A new GameScene, made without Game.Start, reads the saved sound-off setting again, so
		// the game music starts at volume 0 until Sound is pressed.
		scene = new GameScene();
		Assert.Contains("Sound[soundoff]", scene.State());
		Assert.Equal(0, scene.player.asGameBG.volume);
		Assert.Equal(1, scene.Play("Sound").player.asGameBG.volume);
	}

	[Fact]
	public void UpgradePaysLevelsUpRefreshesAndSaves() {
		// The first Big Mac level costs 500 (1900 to 1400); it is saved, and the item's title
		// changes to the next level's value. A second press with 1400 left buys nothing.
		GameScene scene = Game.Start("TotalHambers=1900").Play("Store", "BigHamber");
		Assert.Equal(1400, scene.player.TotalHambers);
		Assert.Equal(1, PlayerPrefs.GetInt("Daoju_level_bighamber"));
		Assert.Contains("BigHamber/title: Increase Big Mac to 100 Hamburgers", scene.State());
		Assert.Equal("[FFC400]1400", Label(scene, "UI_StoreHamber_llbTotalHamber"));
		scene.Play("BigHamber");
		Assert.Equal(1400, scene.player.TotalHambers);
		Assert.Equal(1, scene.player.Daoju_level_bighamber);
	}

	[Fact]
	public void TopLevelBuysNothingAndTitlesTheTopValue() {
		// At level 5 the items buy nothing even with 500000 burgers; their titles show the level-5
		// durations and the price text is empty.
		GameScene scene = Game.Start("TotalHambers=500000 Daoju_level_speed=5 Daoju_level_citie=5").Play("Store", "Speed", "Citie");
		Assert.Equal(500000, scene.player.TotalHambers);
		Assert.Contains("Speed/title: Speed up for 18.5 seconds", scene.State());
		Assert.Contains("Citie/title: Absorb Hamburgers for 19 seconds", scene.State());
		Assert.Contains("Speed/hambers: \n", scene.State());
	}

	[Fact]
	public void StoreItemsArePaidForAndCappedAt99() {
		// 10200 is spent in all, for one rebirth and for one start boost that takes the count from
		// 98 to 99. The second BuyStartSpeed1, at 99, buys nothing, and StartSpeed2 stays at 0.
		GameScene scene = Game.Start("TotalHambers=30000 Daoju_startspeed1=98").Play("Store", "BuyRebirth", "BuyStartSpeed1", "BuyStartSpeed1", "BuyStartSpeed2");
		Assert.Equal(1, PlayerPrefs.GetInt("Daoju_rebirth"));
		Assert.Equal(99, PlayerPrefs.GetInt("Daoju_startspeed1"));
		Assert.Equal(0, scene.player.Daoju_startspeed2);
		Assert.Equal(30000 - 10000 - 200, scene.player.TotalHambers);
		Assert.Contains("BuyStartSpeed1/num: [FFC400]99", scene.State());
	}

	[Fact]
	public void CharactersUnlockForTheirPriceOrAreSelected() {
		// Player2 costs 90000 of the 100000 and becomes the selected character, shown as npc3,
		// with labels reading ACTIVE, UNLOCK, CURRENTLY ACTIVE. With 10000 left, Player1 is
		// neither bought nor selected, while Player0 is selected at no cost and saved as
		// playerselect 0.
		GameScene scene = Game.Start("TotalHambers=100000").Play("Store", "Player2");
		Assert.Equal(10000, scene.player.TotalHambers);
		Assert.Equal(2, scene.player.player_id);
		Assert.Contains("npc3 at", scene.State());
		Assert.Equal("ACTIVE UNLOCK CURRENTLY ACTIVE", string.Join(" ", scene.player.ui_score_hamber_scorllview.transform.GetComponentsInChildren<UILabel>().Where(l => l.name.StartsWith("playerlable")).Select(l => l.text)));
		scene.Play("Player1");
		Assert.Equal(10000, scene.player.TotalHambers);
		Assert.Equal(2, scene.player.player_id);
		Assert.Equal(1, PlayerPrefs.GetInt("npc3"));
		scene.Play("Player0");
		Assert.Equal(0, scene.player.player_id);
		Assert.Equal(0, PlayerPrefs.GetInt("playerselect"));
	}

	[Fact]
	public void MoneyStorePurchaseIsRefusedAsUnpaidBehindTheLoadingPanel() {
		// Buy2 puts the UI_load panel over the money store. After 1.5 s the panel is gone, the
		// refusal is logged and the 10 burgers stay.
		GameScene scene = Game.Start("TotalHambers=10").Play("Store", "MoneyStore", "Buy2");
		Assert.Equal("screens:ui_store_money UI_load", Screens(scene));
		scene.Play("wait 1.5");
		Assert.Equal("screens:ui_store_money", Screens(scene));
		Assert.Contains("purchase refused, unpaid: com.lorvelin.allinrunner.hambers33", Game.Out.ToString());
		Assert.Equal(10, scene.player.TotalHambers);
	}

	[Fact]
	public void PaidPurchaseCreditsAndRemovesTheAds() {
		GameScene scene = Game.Start("TotalHambers=10").Play("Store");
		// Ending a purchase of the second product adds 5000 burgers and saves isShowAdMob as 0;
		// after that the money store drops Buy0 and keeps Buy1.
		scene.player.Money_EndBuy("com.lorvelin.allinrunner.hambers11");
		Assert.Equal(5010, PlayerPrefs.GetInt("TotalHambers"));
		Assert.Equal(0, PlayerPrefs.GetInt("isShowAdMob"));
		scene.Play("MoneyStore");
		Assert.Null(scene.Find("Buy0"));
		Assert.NotNull(scene.Find("Buy1"));
	}

	[Fact]
	public void AmazonBuildDoesNotOpenTheMoneyStore() {
		// With Android_isAmazon=true, MoneyStore leaves the burger store showing.
		GameScene scene = Game.Start("", "Android_isAmazon=true").Play("Store", "MoneyStore");
		Assert.Equal("screens:ui_store_hamber ui_score_hamber_scorllview", Screens(scene));
	}

	[Fact]
	public void ShareShowsTheSheetAndShareHambersPaysOnce() {
		GameScene scene = Game.Start().Play("Share");
		Assert.Contains("share sheet shown", Game.Out.ToString());
		// ShareHambers pays 2500 once: its button disappears at once and stays gone after leaving
		// and reopening the money store.
		scene.Play("Store", "MoneyStore", "ShareHambers");
		Assert.Equal(2500, PlayerPrefs.GetInt("TotalHambers"));
		Assert.Null(scene.Find("ShareHambers"));
		Assert.Null(scene.Play("Back", "MoneyStore").Find("ShareHambers"));
	}

	[Fact]
	public void RatePromptOpensTheStorePageOnYesAndNeverAsksAgain() {
		// PromptNo only closes the prompt, and PromptYes opens the store page and saves
		// rating_time as "haveshow". On an isiOS=false build, Rate on the pause screen opens the
		// Play store page instead, and after that a fall shows no prompt.
		GameScene scene = Game.Start().Play("Star", "PromptNo");
		Assert.False(scene.player.UI_Prompt.active);
		scene.Play("Star", "PromptYes");
		Assert.Contains("OpenURL https://itunes.apple.com/", Game.Out.ToString());
		Assert.Equal("haveshow", PlayerPrefs.GetString("rating_time"));
		scene = Game.Start("", "isiOS=false").Play("NewGame", "wait 3.5", "Pause", "Rate", "PromptYes");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.lorvelin.allinrunner\n", Game.Out.ToString());
		scene.Play("MainMenu", "NewGame", "wait 3.5", "fall");
		Assert.False(scene.player.UI_Prompt.active);
	}

	[Fact]
	public void Top10ShowsTheAllTimeBoardWithTheReportedScores() {
		GameScene scene = Game.Start().Play("NewGame", "wait 4", "fall", "Top10");
		// The log names the AllTime board and gives the run's distance, as an int, as the
		// GameCenter score.
		Assert.Contains("AllTime leaderboard\nGameCenter:   score " + (int)scene.player.GameDistance, Game.Out.ToString());
	}

	[Fact]
	public void LanguageListHoldsTheLanguagesAndAnUnknownNameChangesNothing() {
		GameScene scene = Game.Start();
		Assert.Equal(new[] { "English", "Chinese" }, scene.Find("Language").GetComponent<UIPopupList>().items);
		// Chinese is picked from the list, and the unknown name Klingon leaves the language at
		// Chinese.
		Assert.Equal("Chinese", scene.Play("language Chinese").State().Split("language: ")[1].Split(' ')[0]);
		Assert.Equal("Chinese", scene.Play("language Klingon").State().Split("language: ")[1].Split(' ')[0]);
	}

	[Fact]
	public void QuitQuitsTheApplication() {
		Assert.True(Game.Start().Play("Quit").quit);
	}

	[Fact]
	public void AppToBackgroundPausesTheRun() {
		Assert.Equal("screens:ui_pause", Screens(Game.Start().Play("NewGame", "wait 3.5", "pause")));
	}

	[Fact]
	public void DisabledButtonDimsTo65PercentAndComesBackToItsColour() {
		GameObject go = Game.Start().Find("NewGame");
		// The sprite colour is (1, 0.5, 0.2, 1). Ten steps while disabled scale red, green and
		// blue by 0.65 to (0.65, 0.325, 0.13) and keep alpha; ten steps after re-enabling bring
		// back the exact colour.
		go.AddComponent<UISprite>().color = new Color(1, 0.5f, 0.2f, 1);
		go.AddComponent<Collider>();
		UIButton button = go.AddComponent<UIButton>();
		button.isEnabled = false;
		for (int i = 0; i < 10; i++)
			EngineHost.Step();
		Color dim = go.GetComponent<UISprite>().color;
		Assert.Equal(new[] { 0.65f, 0.325f, 0.13f, 1 }, new[] { dim.r, dim.g, dim.b, dim.a }.Select(f => (float)System.Math.Round(f, 3)));
		button.isEnabled = true;
		for (int i = 0; i < 10; i++)
			EngineHost.Step();
		Assert.Equal("RGBA(1.00, 0.50, 0.20, 1.00)", go.GetComponent<UISprite>().color.ToString());
	}

	[Fact]
	public void LoadingSpinnerTurns360DegreesASecond() {
		// Buy1 shows the Loading spinner. Half a second adds 180 degrees to its z angle, wrapped
		// at 360, so 300 becomes 120.
		GameScene scene = Game.Start().Play("Store", "MoneyStore", "Buy1");
		Transform spinner = scene.Find("Loading").transform;
		float from = spinner.localEulerAngles.z;
		scene.Play("wait 0.5");
		Assert.Equal((from + 180) % 360, spinner.localEulerAngles.z, 1);
	}

	[Fact]
	public void AndroidBuildSetsUpTheBannerAndMovesMenuButtons() {
		// With isiOS=false the AdMob banner is set up, Share and Top10 are hidden, and Sound and
		// Store move to 0,-700 and 0,-600. After a fall, the score screen shows the Android
		// more-games button and still no Top10.
		GameScene scene = Game.Start("", "isiOS=false");
		Assert.Contains("AdMob: banner set up", Game.Out.ToString());
		Assert.Null(scene.Find("Share"));
		Assert.Null(scene.Find("Top10"));
		Assert.Contains("Sound[soundno]@0,-700", scene.State());
		Assert.Contains("Store@0,-600", scene.State());
		scene.Play("NewGame", "wait 3.5", "fall");
		Assert.Contains("Android_ScoreEnd_moregamebutton", scene.State());
		Assert.Null(scene.Find("Top10"));
	}
}

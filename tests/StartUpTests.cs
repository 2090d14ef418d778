/*
 * Tests game start-up: Start writes the prefs string to a fresh temp file named by
 * UNITY_PLAYERPREFS, sends console output into Out, then builds the scene, and Play asserts each
 * command returns null. Out and the environment variable are shared, which is why parallel test
 * runs are disabled.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene with its own PlayerPrefs file and keeps what the game writes out.</summary>
static class Game {
	public static StringWriter Out;

	public static GameScene Start(string prefs = "", params string[] args) {
		string file = Path.GetTempFileName();
		// Spaces become newlines, so "A=1 B=2" is written as two lines.
		File.WriteAllText(file, prefs.Replace(' ', '\n'));
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", file);
		Console.SetOut(Out = new StringWriter());
		return new GameScene(args);
	}

	public static GameScene Play(this GameScene scene, params string[] commands) {
		foreach (string command in commands)
			Assert.Null(scene.Run(command));
		return scene;
	}
}

public class StartUpTests {
	[Fact]
	public void StartUpLoadsTheSaveRequestsProductsShowsTheMenuAndSchedulesThreeReminders() {
		GameScene scene = Game.Start("TotalHambers=1234");
		Assert.Equal(1234, scene.player.TotalHambersOld);
		Assert.Contains("products requested: com.lorvelin.allinrunner.hambers11,", Game.Out.ToString());
		Assert.StartsWith("screens:ui_mainmenu\n", scene.State());
		// Compares calendar dates, so the reminders must fall on the next three days, whatever
		// their time.
		Assert.Equal(new[] { 1, 2, 3 }, NotificationServices.scheduledLocalNotifications.Select(n => (n.fireDate.Date - DateTime.Today).Days));
		Assert.All(NotificationServices.scheduledLocalNotifications, n => Assert.InRange(n.fireDate.Hour, 9, 23));
	}
}

/*
 * Drives the example through Program.Command text commands and checks both the console output and
 * the state of objects. The engine's state is static, so the constructor captures the console,
 * clears the pause flag, saved level and tilt, and reopens the Menu; every test therefore starts
 * from a fresh Menu. Run returns only what its own commands printed. Stage jumps straight to a
 * level by index, without going through the menus.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests stay in this one class, which xunit runs one test at a time.
public class GameTests {
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		Console.SetOut(output);
		RaycastingScript.ispause = false;
		// PlayerPrefs keeps values between tests, so the unlocked level is reset to 0 here.
		PlayerPrefs.SetInt("opl", 0);
		Input.acceleration = Vector3.zero;
		Program.Open();
	}

	string Run(params string[] commands) {
		// Run clears the output first; the menu test reads the output without calling Run, so it
		// sees what Open printed.
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Program.Command(command);
		return output.ToString();
	}

	void Stage(int level) {
		Application.LoadLevel(level);
		Engine.Frame();
	}

	[Fact]
	public void MenuLoadShowsAnInterstitial() {
		Assert.Equal("loaded Menu\nChartboost cacheInterstitial Default\nChartboost showInterstitial Default\n", output.ToString());
	}

	[Fact]
	public void MenuButtonsTintOnPressAndActOnRelease() {
		Input.mousePosition = GameObject.Find("More").transform.position;
		Input.mouseDown = true;
		// The button is held through one frame without being released; More at x 3 shows grey, and
		// no ad call is made until the release.
		Assert.Contains("More active at (3.00, 0.00, 0.00) RGBA(0.500, 0.500, 0.500, 1.000)", Run("wait 0.017", "show More"));
		Input.mouseDown = false;
		Assert.Equal("Chartboost showMoreApps Default\nChartboost cacheMoreApps Default\nMore active at (3.00, 0.00, 0.00) RGBA(1.000, 1.000, 1.000, 1.000) collider on\n", Run("click More", "show More"));
		Assert.Equal("OpenURL market://details?id=com.example.tiltmaze\n", Run("click Rate"));
		Assert.Equal("AdController initAdWithSectionId YOUR_AD_SECTION_ID display\nAdController loadAd\nloaded Selectlevel\n", Run("click Play"));
	}

	[Fact]
	public void BallMovesByTiltFromTheStartPoseEasedAndCapped() {
		Assert.Contains("Ball active at (12.00, 11.97, 0.00)", Run("tilt 1 0.5", "wait 1", "show Ball"));
		// Input.acceleration is static and still (1, 0.5) here, yet the rebuilt Menu's ball stays
		// at the origin, so it moves by the change in tilt since its start, not by the tilt
		// itself.
		Assert.Contains("Ball active at (0.00, 0.00, 0.00)", Run("click Play", "click back", "wait 1", "show Ball"));
	}

	[Fact]
	public void LevelSelectOpensUnlockedLevelsOnly() {
		string shown = Run("click Play", "show 1", "show 2");
		Assert.Contains("1 active at (2.00, 0.00, 0.00) RGBA(1.000, 1.000, 1.000, 1.000) collider on", shown);
		Assert.Contains("2 active at (3.00, 0.00, 0.00) RGBA(0.500, 0.500, 0.500, 1.000) collider off", shown);
		// Button 2's collider is off, so the ray misses it and nothing is printed.
		Assert.Equal("", Run("click 2"));
		Assert.EndsWith("loaded Stage1\n", Run("click 1"));
	}

	[Theory]
	[InlineData("click back")]
	[InlineData("escape")]
	public void LevelSelectGoesBackToTheMenuWithAnAd(string command) {
		Run("click Play");
		Assert.StartsWith("AdController initAdWithSectionId YOUR_AD_SECTION_ID display\nAdController loadAd\nloaded Menu\n", Run(command));
	}

	[Fact]
	public void PieceMovesByTwiceTheTilt() {
		Stage(1);
		// A tilt of 0.1 over 30 frames gives 2 × 0.1 × 30 = 6 units on each axis.
		Assert.Contains("Piece active at (6.00, -6.00, 0.00)", Run("tilt 0.1 -0.1", "wait 0.5", "show Piece"));
		// Escape restarts the stage when the piece's Update runs before the pause script's.
		GameObject piece = GameObject.Find("Piece");
		// Moving the piece to the front of the list makes its Update run first in Frame.
		Engine.objects.Remove(piece);
		Engine.objects.Insert(0, piece);
		Assert.Contains("loaded Stage1", Run("escape"));
		// The tilt is still held after the reload, so the new piece moves the same 6 units.
		Assert.Contains("Piece active at (6.00, -6.00, 0.00)", Run("wait 0.5", "show Piece"));
	}

	// Each wall passes only motion away from it; in a corner, each blocked axis stops alone.
	[Theory]
	[InlineData("up", 1, 1, "(2.00, 0.00, 0.00)")]
	[InlineData("up", 1, -1, "(2.00, -2.00, 0.00)")]
	[InlineData("down", 1, -1, "(2.00, 0.00, 0.00)")]
	[InlineData("left", -1, 1, "(0.00, 2.00, 0.00)")]
	[InlineData("right", 1, 1, "(0.00, 2.00, 0.00)")]
	[InlineData("right", -1, 1, "(-2.00, 2.00, 0.00)")]
	[InlineData("up right", 1, 1, "(0.00, 0.00, 0.00)")]
	[InlineData("up right", -1, 1, "(-2.00, 0.00, 0.00)")]
	[InlineData("up right", 1, -1, "(0.00, -2.00, 0.00)")]
	[InlineData("up right", -1, -1, "(-2.00, -2.00, 0.00)")]
	[InlineData("up left", -1, -1, "(0.00, -2.00, 0.00)")]
	[InlineData("down left", 1, -1, "(2.00, 0.00, 0.00)")]
	[InlineData("down right", -1, 1, "(-2.00, 2.00, 0.00)")]
	public void WallsStopMotionIntoThem(string walls, float x, float y, string place) {
		// Each row gives the walls touched, the tilt and the place after one frame at 2 units for
		// each unit of tilt; for example, "up" with tilt (1, 1) keeps x = 2 and blocks y.
		Stage(1);
		foreach (string wall in walls.Split(' '))
			Run("touch " + wall);
		Assert.Contains("Piece active at " + place, Run("tilt " + x + " " + y, "wait 0.017", "show Piece"));
	}

	[Fact]
	public void LeavingAWallFreesThePiece() {
		Stage(1);
		Assert.Contains("Piece active at (2.00, 2.00, 0.00)", Run("touch up", "touch right", "leave up", "leave right", "tilt 1 1", "wait 0.017", "show Piece"));
	}

	[Fact]
	public void ReachingTheDestinationCompletesTheStage() {
		Run("click Play", "click 1");
		string shown = Run("touch Destination", "tilt 1 1", "wait 0.5", "show Piece", "show Completeview");
		// Reaching the destination hides the piece before it moves, so it stays at the origin
		// despite the tilt.
		Assert.Contains("Piece inactive at (0.00, 0.00, 0.00)", shown);
		Assert.Contains("Completeview active", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("opl"));
		Assert.Equal("AdController initAdWithSectionId YOUR_AD_SECTION_ID display\nAdController loadAd\nloaded Stage2\n", Run("click Next"));
		Assert.False(RaycastingScript.ispause);
		// Stage2 now opens from the level select because the saved level was raised to 1.
		Assert.EndsWith("loaded Stage2\n", Run("escape", "click Mainmenu", "click Play", "click 2"));
	}

	[Fact]
	public void SavedStageOnlyRises() {
		PlayerPrefs.SetInt("opl", 3);
		Stage(2);
		Run("touch Destination");
		// The destination of Stage2 does not lower a saved level of 3.
		Assert.Equal(3, PlayerPrefs.GetInt("opl"));
	}

	[Fact]
	public void CountdownShowsTheStageTimeAsMinutesAndSeconds() {
		Stage(1);
		// After 90 frames the timer reads 00:28 on Stage1 and 01:58 on Stage9.
		Assert.Contains("text 00:28", Run("wait 1.5", "show Timer"));
		Stage(9);
		Assert.Contains("text 01:58", Run("wait 1.5", "show Timer"));
	}

	[Fact]
	public void CountdownAtZeroFailsTheStage() {
		Stage(1);
		// 31 seconds is 1860 frames, past the end of Stage1's countdown.
		Assert.Contains("Failedview active", Run("wait 31", "show Failedview"));
		Assert.True(RaycastingScript.ispause);
		Assert.Equal("loaded Stage1\n", Run("click Retry"));
		Assert.False(RaycastingScript.ispause);
	}

	[Fact]
	public void PauseMenuStopsTheStageAndNavigates() {
		Stage(1);
		Assert.Equal("Chartboost cacheInterstitial Default\nChartboost showInterstitial Default\n", Run("click Pause"));
		TimerScript timer = GameObject.Find("Timer").GetComponent<TimerScript>();
		float time = timer.time;
		string shown = Run("tilt 1 1", "wait 1", "show Piece", "show Pause", "show Resume");
		// While paused, the timer's time does not change, and the piece ignores the held tilt.
		Assert.Equal(time, timer.time);
		Assert.Contains("Piece active at (0.00, 0.00, 0.00)", shown);
		Assert.Contains("Pause inactive", shown);
		Assert.Contains("Resume active", shown);
		Assert.Contains("Piece active at (2.00, 2.00, 0.00)", Run("click Resume", "show Pause", "show Piece"));
		// Escape shows the pause menu; a view is never placed, so it stays at the origin.
		Assert.Equal("Pausemenu active at (0.00, 0.00, 0.00)\n", Run("escape", "show Pausemenu"));
		Assert.Equal("loaded Stage1\n", Run("click Retry"));
		Assert.StartsWith("AdController initAdWithSectionId YOUR_AD_SECTION_ID display\nAdController loadAd\nloaded Menu\n", Run("escape", "click Mainmenu"));
	}
}

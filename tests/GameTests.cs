using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Each test builds the scene as the example does, with every static field back at its first value,
// and plays it through the stand-in engine's frames with a player's input.
public class GameTests {
	readonly StringWriter output = new StringWriter();
	readonly StringWriter log = new StringWriter();

	public GameTests() {
		var types = typeof(Program).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).ToList();
		foreach (var field in types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (!field.IsLiteral && !field.IsInitOnly)
				field.SetValue(null, null);
		foreach (var initializer in types.Select(t => t.TypeInitializer).Where(i => i != null))
			unsafe { ((delegate*<void>)initializer.MethodHandle.GetFunctionPointer())(); }
		Console.SetOut(output);
		// Debug.Log writes to the error stream, so log collects the script exceptions that
		// MonoBehaviour.Call reports.
		Console.SetError(log);
		Program.Build();
		// One frame runs each script's Start and a first OnGUI, which the menu test reads.
		Program.Wait(1 / 30f);
	}

	static Transform Runner() {
		var runner = GameObject.FindWithTag("Player");
		return runner ? runner.transform : null;
	}

	static Transform Play() {
		Program.Tap(400, 265);
		// Waits at most ten more frames for a runner tagged Player, and gives null if none
		// appears.
		for (int i = 0; i < 10 && !Runner(); i++)
			Program.Wait(1 / 30f);
		return Runner();
	}

	/// <summary>
	/// Sections are matched by name against the section prefabs; the prefabs themselves are outside
	/// the scene, so only placed copies count.
	/// </summary>
	static List<GameObject> Sections() { return GameObject.scene.Where(g => Program.tunnel.setores.Any(s => s.gameObject.name == g.name)).ToList(); }

	/// <summary>
	/// The index follows Build's list: 1 is a gap, 2 plain, 3 a building on the left.
	/// </summary>
	static Object Place(int section, float x) { return Object.Instantiate(Program.tunnel.setores[section], new Vector3(x, 0, 0), Quaternion.identity); }

	// Plain sections over the random ones, so that a longer run meets no gap or building.
	static void PlainTrack() {
		foreach (var section in Sections().Where(s => s.transform.position.x > 10)) {
			Object.Destroy(section);
			// Destroy only schedules removal for the frame's end, so the old section's position
			// can still be read here.
			Place(2, section.transform.position.x);
		}
	}

	// A building on the left of the lane where the runner stands, and the runner steered into it.
	static void Crash(Transform runner) {
		// Tilt 1 moves the runner toward z 1, and section 3's building stands at z 0.9.
		Input.acceleration.y = 1;
		Place(3, runner.position.x);
		Program.Wait(1);
	}

	/// <summary>
	/// Entries read "Kind (rect) text", so the text is matched at the end.
	/// </summary>
	static bool Drew(string text) { return GUI.drawn.Any(d => d.EndsWith(text)); }

	/// <summary>
	/// n occurrences split the output into n + 1 pieces.
	/// </summary>
	int Count(string text) { return output.ToString().Split(text).Length - 1; }

	[Fact]
	public void MenuShowsHighScoreButtonsAndControlsWithMusicMuted() {
		Assert.True(Drew("HighScore: 0"));
		Assert.True(Drew("Play Game"));
		Assert.True(Drew("More Games"));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Box") && d.Contains("Tilt to move"));
		Assert.True(Program.tunnel.audio.mute);
	}

	[Fact]
	public void PlayStartsARunAndTryAgainClearsTheLastOne() {
		var runner = Play();
		Assert.Equal(0, runner.position.x);
		Assert.Equal(new[] { "plain", "plain" }, Sections().Where(s => s.transform.position.x < 20).Select(s => s.name));
		Assert.Equal(5, Sections().Count);
		Assert.False(Drew("Play Game"));
		Assert.False(Program.tunnel.audio.mute);
		var lastRun = Sections();
		CoinsControl.coins = 3;
		Crash(runner);
		var ragdoll = GameObject.scene.Find(g => g.name == "ragdoll");
		Assert.Equal(0, Play().position.x);
		Assert.All(lastRun, s => Assert.False(s));
		Assert.False(ragdoll);
		Assert.Equal(0, CoinsControl.coins);
	}

	[Fact]
	public void TheTrackKeepsComingWithWaterUnderEachSection() {
		Play();
		PlainTrack();
		Program.Wait(2);
		var xs = Sections().Select(s => s.transform.position.x).Distinct().OrderBy(x => x).ToList();
		// Positions must run in steps of 10 with none missing, e.g. 0, 10, 20, 30.
		Assert.Equal(xs.Select((x, i) => xs[0] + 10 * i), xs);
		Assert.InRange(xs.Last() - Program.tunnel.transform.position.x, 30, 40);
		Assert.All(xs, x => Assert.Contains(GameObject.scene, g => g.name == "agua" && g.transform.position.x == x));
	}

	[Fact]
	public void TheRunnerSpeedsUpToTwentyAndScores() {
		var runner = Play();
		Program.Wait(0.1f);
		float x = runner.position.x, speed = CharacterControl.player_speed;
		Program.Wait(0.5f);
		// Half a second, which is 15 frames, should raise the speed by 0.025, checked to three
		// decimals.
		Assert.Equal(speed + 0.025f, CharacterControl.player_speed, 3);
		Assert.InRange(runner.position.x - x, speed / 2, CharacterControl.player_speed / 2);
		CoinsControl.coins = 2;
		CharacterControl.player_speed = 19.999f;
		Program.Wait(2 / 30f);
		Assert.Equal(20, CharacterControl.player_speed);
		// This is the point the pause tests tap; the score is then read from the paused screen.
		Program.Tap(765, 415);
		Program.Wait(2 / 30f);
		// The expected score is (whole x + coins) * 5 + 12: at x 30.4 with 2 coins that is 32 * 5
		// + 12 = 172.
		Assert.True(Drew("Your Score: " + (((int)runner.position.x + 2) * 5 + 12)));
	}

	[Fact]
	public void TiltSteersInsideTheLane() {
		var runner = Play();
		Input.acceleration.y = 1;
		Program.Wait(0.2f);
		Assert.InRange(runner.position.z, 0.9f, 1.05f);
		Input.acceleration.y = -1;
		Program.Wait(0.3f);
		Assert.InRange(runner.position.z, -1.08f, -0.9f);
	}

	[Fact]
	public void JumpsOnlyFromTheGroundAndNotThroughThePauseButtonOrWhilePaused() {
		var runner = Play();
		PlainTrack();
		Program.Wait(0.4f);
		Program.Tap(765, 415);
		Program.Tap(400, 100);
		// The tap between the two pause taps must not start a jump.
		Program.Tap(765, 415);
		Program.Wait(0.1f);
		Assert.True(runner.position.y < 0.28f);
		Program.Tap(400, 100);
		Program.Wait(0.1f);
		Assert.True(runner.position.y > 0.28f);
		float rising = runner.rigidbody.velocity.y;
		Program.Space();
		// One frame of gravity lowers the rising speed, and a second jump in the air would raise
		// it.
		Assert.True(runner.rigidbody.velocity.y < rising);
		Program.Wait(0.7f);
		Program.Space();
		Program.Wait(0.1f);
		Assert.True(runner.position.y > 0.28f);
		Assert.True(runner.animation.IsPlaying("jump"));
	}

	[Fact]
	public void ACoinInThePathCountsOnceSoundsAndIsGone() {
		Play();
		var coin = Object.Instantiate(Program.tunnel.coin, new Vector3(3, 0.74f, 0), Quaternion.identity);
		Program.Wait(0.5f);
		Assert.Equal(1, CoinsControl.coins);
		Assert.Equal(1, Count("sound: coinsound"));
		Assert.False(coin);
	}

	[Fact]
	public void ABuildingInThePathKillsWithTheCrashSound() {
		Crash(Play());
		Assert.Equal(1, Count("sound: colide_bloco"));
		Assert.Null(Runner());
	}

	[Fact]
	public void AGapDropsTheRunnerIntoTheWater() {
		Play();
		// Swaps the section at x 10 for a gap so that the runner meets it within the wait.
		Object.Destroy(Sections().Find(s => s.transform.position.x == 10));
		Place(1, 10);
		Program.Wait(1.2f);
		Assert.Equal(1, Count("sound: hitwater"));
		Assert.Null(Runner());
	}

	[Fact]
	public void DeathKeepsTheBestScoreLeavesARagdollAndBringsBackTheMenu() {
		var runner = Play();
		Program.Wait(0.5f);
		Crash(runner);
		int best = PlayerPrefs.GetInt("highscore");
		Assert.Equal(CharacterControl.score, best);
		Assert.Contains(GameObject.scene, g => g.name == "ragdoll");
		Assert.Equal(12, CharacterControl.player_speed, 2);
		Assert.Equal(1, Count("admob: banner refreshed"));
		Assert.True(Drew("Try Again"));
		Assert.True(Drew("HighScore: " + best));
		Crash(Play());
		Assert.InRange(CharacterControl.score, 1, best - 1);
		Assert.Equal(best, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void PauseStopsTheRunAndResumes() {
		var runner = Play();
		Program.Wait(0.3f);
		Program.Tap(765, 415);
		float x = runner.position.x;
		Program.Wait(0.5f);
		Assert.Equal(x, runner.position.x);
		Assert.True(Drew("paused"));
		Assert.True(Program.tunnel.audio.mute);
		Program.Tap(765, 415);
		Program.Wait(0.3f);
		Assert.True(runner.position.x > x);
		Assert.False(Drew("paused"));
	}

	[Fact]
	public void MoreGamesShowsTheCrossPromotionWidget() {
		Program.Tap(400, 325);
		Assert.Equal(1, Count("cross-promotion widget shown"));
	}

	[Fact]
	public void TheBannerIsMadeOnceOnTheFirstFrame() {
		Assert.Equal(1, Count("admob: banner made"));
		Play();
		Program.Wait(0.5f);
		Assert.Equal(1, Count("admob: banner made"));
	}

	[Fact]
	public void TheCameraAndSmoothFollowKeepBehindTheRunner() {
		var runner = Play();
		var follower = new GameObject("follower").AddComponent<SmoothFollow>();
		follower.transform.rotation = Quaternion.Euler(0, 90, 0);
		Program.Wait(0.5f);
		// Both the camera and SmoothFollow should sit 10 behind the runner's x.
		Assert.Equal(runner.position.x - 10, Program.tunnel.transform.position.x, 3);
		Assert.Equal(runner.position.x - 10, follower.transform.position.x, 3);
		Assert.True(follower.transform.position.y > 1);
	}

	[Fact]
	public void TrackerAndWaterFollowTwentyBehindAndGoBackOnRestart() {
		var runner = Play();
		Program.Wait(0.5f);
		Assert.Equal(runner.position.x - 20, Program.tracker.transform.position.x, 3);
		Assert.Equal(runner.position.x - 20, Program.water.transform.position.x, 3);
		var texture = Program.water.GetComponent<Renderer>().material;
		float offset = texture.mainTextureOffset.x;
		Crash(runner);
		Assert.True(texture.mainTextureOffset.x < offset);
		Program.Tap(400, 265);
		Program.Wait(1 / 30f);
		Assert.Equal(-8.219119f, Program.tracker.transform.position.x);
		Assert.Equal(-5.304519f, Program.water.transform.position.x);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void APassedSectionIsRemovedASecondAfterTheTrackerReachesIt() {
		Play();
		// The section is placed 7 past the tracker, which catches up during the run; it must still
		// exist after 0.5 s and be gone after 1.5 s.
		var passed = Place(2, Program.tracker.transform.position.x + 7);
		Program.Wait(0.5f);
		Assert.True(passed);
		Program.Wait(1);
		Assert.False(passed);
	}

	[Fact]
	public void CreateSpawnsItsObjectWhereItStandsOnFire1() {
		var create = new GameObject("creator").AddComponent<Create>();
		create.transform.position = new Vector3(1, 2, 3);
		create.newObject = Program.tunnel.stone01;
		Program.Tap(10, 10);
		Assert.Contains(GameObject.scene, g => g.name == "stone01" && g.transform.position.Equals(create.transform.position));
	}
}

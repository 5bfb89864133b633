// The start: does the engine's part. It builds the scene in code (art, sounds and the skin are
// blank named placeholders), runs the frames at 30 a second and reads the player's commands.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static TunnelControl tunnel;
	public static GameObject tracker, water;

	/// <summary>
	/// Objects made with new GameObject join the scene and run from the first frame; those from
	/// Prefab stay outside it until copied. TunnelControl on the camera is handed the runner, art
	/// and section prefabs made below.
	/// </summary>
	public static void Build() {
		var camera = new GameObject("camera");
		camera.transform.position = new Vector3(-5, 1.34f, 0);
		camera.transform.rotation = Quaternion.Euler(0, 90, 0);
		camera.AddComponent<AudioSource>();
		tunnel = camera.AddComponent<TunnelControl>();
		tunnel.customSkin = new GUISkin { name = "skin" };
		tunnel.logo = new Texture { name = "logo" };
		tunnel.paused = new Texture { name = "paused" };
		tunnel.controls_info = new Texture { name = "controls_info" };

		tracker = new GameObject("tracker");
		tracker.transform.position = new Vector3(-8.219119f, 0.5509214f, 0.0001416206f);
		tracker.AddComponent<PlayerTracker>();
		tracker.AddComponent<DestroyOnTouch>();
		// The tracker's trigger is 1 wide, 10 tall and 30 deep, so it spans every lane at its x.
		Box(tracker, 0, 0, 0, 1, 10, 30).isTrigger = true;

		water = new GameObject("water");
		water.transform.position = new Vector3(-5.304519f, -0.6870533f, -8.457302f);
		water.AddComponent<waterfollow>();
		water.AddComponent<Renderer>();

		var hitBox = new GameObject("hit box");
		hitBox.transform.position = new Vector3(0, 0.74f, 0);
		hitBox.AddComponent<ColliderScript>();
		Box(hitBox, 0, 0, 0, 0.3f, 0.3f, 0.3f).isTrigger = true;

		var runner = Prefab("runner");
		runner.tag = "Player";
		runner.AddComponent<Rigidbody>();
		runner.AddComponent<Animation>();
		Box(runner, 0, 0.5f, 0, 0.5f, 1, 0.5f);
		var character = runner.AddComponent<CharacterControl>();
		character.ragdoll = Prefab("ragdoll").transform;
		character.hitwater = new AudioClip { name = "hitwater" };
		character.footsteps = new AudioClip { name = "footsteps" };
		character.colide_bloco = new AudioClip { name = "colide_bloco" };
		character.jumpForce = 250;
		tunnel.player = runner.transform;

		var agua = Prefab("agua");
		Box(agua, 0, 0, 0, 10, 0.2f, 3).isTrigger = true;
		tunnel.agua = agua.transform;
		var stone = Prefab("stone01");
		Box(stone, 0, 0.5f, 0, 1, 1, 1);
		tunnel.stone01 = stone.transform;
		var log = Prefab("tronco");
		Box(log, 0, 0, 0, 3, 0.4f, 0.4f);
		tunnel.tronco = log.transform;
		tunnel.coin = Coin(Prefab("coin")).transform;
		// This order fixes each section's index in setores: 1 is a gap, 2 plain, 3 a building on
		// the left; the tests place sections by these numbers.
		tunnel.setores = new[] { "coins", "gap", "plain", "building left", "building right", "gap coins", "building left coins", "building right gap" }.Select(Section).ToArray();
	}

	/// <summary>
	/// Once out of GameObject.scene, a prefab runs no scripts and takes no part in physics; only
	/// copies from Object.Instantiate do. Only a top-level prefab gets destroy_on_restart, which
	/// its copies clone; children are removed along with their parent.
	/// </summary>
	static GameObject Prefab(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var prefab = new GameObject(name);
		GameObject.scene.Remove(prefab);
		if (parent == null)
			prefab.AddComponent<destroy_on_restart>();
		prefab.transform.parent = parent?.transform;
		prefab.transform.localPosition = new Vector3(x, y, z);
		return prefab;
	}

	static Collider Box(GameObject owner, float x, float y, float z, float width, float height, float depth) {
		var box = owner.AddComponent<Collider>();
		box.center = new Vector3(x, y, z);
		box.size = new Vector3(width, height, depth);
		return box;
	}

	static GameObject Coin(GameObject coin) {
		coin.AddComponent<CoinsControl>().coinsound = new AudioClip { name = "coinsound" };
		Box(coin, 0, 0, 0, 0.3f, 0.3f, 0.3f).isTrigger = true;
		return coin;
	}

	/// <summary>
	/// The name picks the shape. For "gap coins", floor boxes 2.5 wide at x -3.75 and 3.75 leave x
	/// -2.5 to 2.5 open, and coins sit at x -1, 0 and 1, z 0. For "building left coins", there is
	/// one 10-wide floor, side is 1, the building stands at z 0.9 and the coins at z -0.6, across
	/// the lane from it.
	/// </summary>
	static Transform Section(string name) {
		var section = Prefab(name);
		if (name.Contains("gap")) {
			Box(section, -3.75f, -0.26f, 0, 2.5f, 1, 3);
			Box(section, 3.75f, -0.26f, 0, 2.5f, 1, 3);
		} else
			Box(section, 0, -0.26f, 0, 10, 1, 3);
		float side = name.Contains("left") ? 1 : -1;
		if (name.Contains("building")) {
			var building = Prefab("building", section, 3.75f, 1.74f, 0.9f * side);
			building.tag = "Buildings";
			Box(building, 0, 0, 0, 2, 3, 1.2f);
		}
		if (name.Contains("coins"))
			for (int x = -1; x <= 1; x++)
				Coin(Prefab("coin", section, x, 0.74f, name.Contains("building") ? -0.6f * side : 0));
		return section.transform;
	}

	public static void Wait(float seconds) {
		// Rounds to whole 30 Hz frames: 0.5 gives 15, and anything below 1/60 s gives none.
		for (int i = 0; i < Math.Round(seconds * 30); i++)
			Engine.Frame(1 / 30f);
	}

	public static void Tap(float x, float y) {
		// Tap takes y from the top, but touches count from the bottom, so 480 minus y is stored.
		// The touch lasts one frame, since Frame clears touches at its end.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, Screen.height - y) } };
		Wait(1 / 30f);
	}

	public static void Space() {
		Input.space = true;
		Wait(1 / 30f);
	}

	static void Show() {
		foreach (var drawn in GUI.drawn)
			Console.WriteLine("gui: " + drawn.Replace("\n", " "));
		var runner = GameObject.FindWithTag("Player");
		// FindWithTag searches only the scene, and the bool test is false for null or destroyed,
		// so a dead runner prints none.
		Console.WriteLine(runner ? "runner: " + runner.transform.position + (runner.GetComponent<Animation>().IsPlaying("jump") ? " jumping" : " running") : "runner: none");
		float x = tunnel.transform.position.x + 10;
		// These are section copies from 5 to 40 past the camera's x; prefabs are outside the scene
		// and never listed.
		var ahead = GameObject.scene.Where(g => tunnel.setores.Any(s => s.gameObject.name == g.name) && g.transform.position.x > x - 5 && g.transform.position.x <= x + 30);
		Console.WriteLine("track ahead: " + string.Join(", ", ahead.Select(g => g.name + " at " + g.transform.position.x)));
	}

	static void Main() {
		Build();
		Wait(1 / 30f);
		Show();
		for (string line; (line = Console.ReadLine()) != null;) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			else if (words[0] == "wait")
				Wait(float.Parse(words[1]));
			else if (words[0] == "tap")
				Tap(float.Parse(words[1]), float.Parse(words[2]));
			else if (words[0] == "space")
				Space();
			else if (words[0] == "tilt")
				Input.acceleration.y = float.Parse(words[1]);
			else {
				Console.WriteLine("commands: wait SECONDS, tap X Y, space, tilt A");
				continue;
			}
			Show();
		}
	}
}

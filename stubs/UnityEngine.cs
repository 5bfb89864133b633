// Stand-in for the Unity engine (namespace UnityEngine): input, screen, GUI, sound, animation,
// rendering, saved settings and the log, only the members that src/ and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Space }

	public enum TouchPhase { Began }

	public enum ScaleMode { ScaleToFit }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static bool space;
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>
		/// The key is ignored here, unlike Unity, which checks the one asked for.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return space; }

		/// <summary>
		/// Any touch counts as any button here, while Unity reads the named button from its input
		/// settings.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return touchCount > 0; }

		public static float GetAxis(string axisName) { return 0; }
	}

	public static class Screen {
		public const int width = 800, height = 480;
	}

	public class Texture : Object { }

	public class GUISkin : Object { }

	public static class GUI {
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();

		public static void Label(Rect position, string text) { drawn.Add("Label " + position + " " + text); }

		public static void Box(Rect position, string text) { drawn.Add("Box " + position + " " + text); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { drawn.Add("DrawTexture " + position + " " + image.name); }

		public static bool Button(Rect position, string text) {
			drawn.Add("Button " + position + " " + text);
			// This is true on the frame a touch lands inside, where Unity's Button reports a click
			// on release.
			return Input.touchCount > 0 && position.Contains(new Vector2(Input.touches[0].position.x, Screen.height - Input.touches[0].position.y));
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public bool mute;

		public void Play() { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound: " + clip.name); }
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Component {
		Dictionary<string, AnimationState> states;
		string playing;

		public AnimationState this[string name] {
			get {
				states = states ?? new Dictionary<string, AnimationState>();
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string animation) { playing = animation; }

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Material {
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }

		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class AddComponentMenuAttribute : Attribute {
		public AddComponentMenuAttribute(string menuName) { }
	}
}

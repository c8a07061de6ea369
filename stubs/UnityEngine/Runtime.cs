// Stand-in for Unity's runtime services: time, input, screen, application, camera, scenes, 2D physics,
// sprites, audio, particles, the touch keyboard, screenshots, JSON and Social. Only called members;
// the setters of Screen and Application.systemLanguage are for the host and tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, real;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Each frame counts as fixedDeltaTime and timeScale never changes it here; Unity's
		/// deltaTime is the measured frame time scaled by timeScale.
		/// </summary>
		public static float deltaTime => fixedDeltaTime;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static bool down, up, held;
		internal static Vector3 mouse;
		internal static int touches;
		internal static KeyCode key;
		public static Vector3 mousePosition => mouse;
		public static int touchCount => touches;
		/// <summary>
		/// Buttons 1 and 2 never report a press here; Unity also reports the right and middle mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && key == k;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
	}

	public enum SystemLanguage { English, Turkish }

	public static class Application
	{
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-game");
		public static int targetFrameRate;
		public static bool quitRequested;
		public static SystemLanguage systemLanguage { get; set; } = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "tr" ? SystemLanguage.Turkish : SystemLanguage.English;

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		/// <summary>
		/// Only writes the URL to the console; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

		public static void Quit()
		{
			// Only sets a flag and logs; Unity's Quit shuts down a running player.
			quitRequested = true;
			Console.WriteLine("Application quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// Public properties are written as well and private SerializeField fields are not, unlike
		/// Unity, which writes only serializable fields.
		/// </summary>
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

		public static T FromJson<T>(string json)
		{
			try { return JsonSerializer.Deserialize<T>(json, options); }
			catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The camera of the active scene: the active object tagged MainCamera.</summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// Orthographic: orthographicSize is half the visible height, centred on the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float k = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			float k = Screen.height / (2 * orthographicSize);
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) * k + Screen.width / 2f, (w.y - c.y) * k + Screen.height / 2f, w.z - c.z);
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal Vector2 Half => new Vector2(Math.Abs(size.x * transform.lossyScale.x) / 2, Math.Abs(size.y * transform.lossyScale.y) / 2);

		internal bool Holds(Vector2 p) => Math.Abs(p.x - transform.position.x) <= Half.x && Math.Abs(p.y - transform.position.y) <= Half.y;

		internal bool Overlaps(BoxCollider2D o) => Math.Abs(transform.position.x - o.transform.position.x) < Half.x + o.Half.x
			&& Math.Abs(transform.position.y - o.transform.position.y) < Half.y + o.Half.y;
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// A zero-direction cast: the nearest active box (lowest z) that holds the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
		{
			collider = Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider2D>())
				.Where(b => b.Holds(origin)).OrderBy(b => b.transform.position.z).FirstOrDefault()
		};
	}

	public class Sprite : Object
	{
		public Rect rect;

		/// <summary>A blank placeholder with a name and a size (there is no art).</summary>
		public Sprite(string name, float width, float height)
		{
			this.name = name;
			rect = new Rect(0, 0, width, height);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
		public float length;

		/// <summary>A silent placeholder with a name and a length.</summary>
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		/// <summary>
		/// Stays true from Play until Stop whatever the clip length; in Unity it turns false when a
		/// non-looping clip ends.
		/// </summary>
		public bool isPlaying => playing;
		public void Play() => playing = true;
		public void Stop() => playing = false;
		/// <summary>
		/// Plays nothing and changes no state; Unity plays the clip without replacing the source's
		/// own clip.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot) { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			var go = new GameObject("One shot audio", typeof(AudioSource));
			go.transform.position = position;
			go.GetComponent<AudioSource>().clip = clip;
			go.GetComponent<AudioSource>().Play();
			Destroy(go, clip != null ? clip.length : 0);
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1;
		float speed;
		double playedAt = -1;

		public struct MainModule
		{
			readonly ParticleSystem system;
			internal MainModule(ParticleSystem system) { this.system = system; }
			public float startSpeed { get => system.speed; set => system.speed = value; }
		}

		public MainModule main => new MainModule(this);
		public bool isEmitting => playedAt >= 0 && Time.now < playedAt + duration;
		public void Play() => playedAt = Time.now;
		public void Emit(int count) { } // no renderer: nothing to draw
	}

	public enum TouchScreenKeyboardType { Default, NumberPad }

	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard current;
		public static bool visible { get; internal set; }
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
		{
			current = new TouchScreenKeyboard { text = text };
			visible = true;
			return current;
		}
	}

	public static class ScreenCapture
	{
		// There is no renderer: a blank PNG is written to persistentDataPath at the end of the frame.
		public static void CaptureScreenshot(string filename) => Engine.screenshots.Add(filename);
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
		public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
	}
}

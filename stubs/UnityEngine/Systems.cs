// Stand-in for the Unity engine, which can't be had here: input, GUI, levels, saved settings,
// animators, the camera and box colliders, each doing its plain work for the game's scripts.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		// Pixels from the bottom left.
		public static Vector3 mousePosition;
		internal static bool clicked;
		internal static KeyCode pressed;

		public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == pressed;
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style = null)
		{
			Engine.texts.Add(text);
		}

		public static void Box(Rect position, string text, GUIStyle style = null)
		{
			Engine.texts.Add(text);
		}

		// GUI rects count y from the top of the screen.
		public static bool Button(Rect position, string text)
		{
			Engine.texts.Add(text);
			return Input.clicked && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		internal static int pending = -1;

		public static void LoadLevel(int index)
		{
			Engine.log("LoadLevel " + index);
			pending = index;
		}

		// There is no browser here: the address is printed.
		public static void OpenURL(string url)
		{
			Engine.log("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.log("Quit");
			Engine.quit = true;
		}
	}

	// Kept as lines of key=value in a plain text file in the working folder.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(file))
				return new Dictionary<string, string>();
			return File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
		}

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out string value) ? int.Parse(value) : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> all = Read();
			all[key] = value.ToString();
			File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class Animator : Behaviour
	{
		// The host sets the first state and which bool leads to which state.
		public string state;
		Dictionary<string, string> transitions = new Dictionary<string, string>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void AddTransition(string flag, string toState)
		{
			transitions[flag] = toState;
		}

		public void SetBool(string flag, bool value)
		{
			bools[flag] = value;
		}

		public bool GetBool(string flag)
		{
			return bools.TryGetValue(flag, out bool value) && value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo(state);
		}

		internal void Advance()
		{
			foreach (KeyValuePair<string, string> t in transitions)
				if (GetBool(t.Key))
				{
					state = t.Value;
					return;
				}
		}

		internal override Object Clone()
		{
			Animator copy = (Animator)base.Clone();
			copy.transitions = new Dictionary<string, string>(transitions);
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		public AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		public bool IsName(string name) => name == state;
	}

	// An orthographic camera looking along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.Live().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.tag == "MainCamera");

		public Ray ScreenPointToRay(Vector3 pixel)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 offset = new Vector3((pixel.x - Screen.width / 2f) * unit, (pixel.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	// A box around its transform's position.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min => transform.position - size * 0.5f;
		internal Vector3 max => transform.position + size * 0.5f;
	}

	public static class Physics
	{
		// Rays here run along +z, as the camera's do.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float nearest = distance;
			foreach (Collider box in Engine.Colliders())
			{
				Vector3 min = box.min, max = box.max, o = ray.origin;
				float along = System.Math.Max(0, min.z - o.z);
				if (o.x >= min.x && o.x <= max.x && o.y >= min.y && o.y <= max.y && max.z >= o.z && along <= nearest)
				{
					nearest = along;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}
}

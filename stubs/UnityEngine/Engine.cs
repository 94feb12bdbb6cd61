// Stand-in for the Unity engine, which can't be had here: the running scene and the frame step
// that Unity's player runs, which the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The builders of the build list, by level index.
		public static Action[] levels;
		public static Action<string> log = text => { };
		// What the GUI drew in the last frame.
		public static List<string> texts = new List<string>();
		public static int frame;
		public static bool quit;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Live() => scene.Where(o => o.activeInHierarchy);

		internal static IEnumerable<Collider> Colliders() => Live().Select(o => o.GetComponent<Collider>()).Where(c => c != null);

		static bool Running(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Behaviours(GameObject o) => o.components.OfType<MonoBehaviour>().Where(Running).ToList();

		static List<MonoBehaviour> Behaviours() => Live().SelectMany(Behaviours).ToList();

		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.clicked = true;
		}

		public static void Press(KeyCode key)
		{
			Input.pressed = key;
		}

		// Takes an object the host made, with its children, out of the running scene.
		public static void Prefab(GameObject prefab)
		{
			scene.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				Prefab(child.gameObject);
		}

		internal static void Enter(GameObject made)
		{
			scene.Add(made);
			foreach (Transform child in made.transform.children)
				Enter(child.gameObject);
		}

		static void Leave(GameObject gone)
		{
			Prefab(gone);
			gone.transform.SetParent(null);
		}

		// Sends a message by the name Unity calls, to a private method as well.
		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			(Type, string) key = (behaviour.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, args);
		}

		public static void LoadPending()
		{
			if (Application.pending < 0)
				return;
			scene.Clear();
			touching.Clear();
			Application.loadedLevel = Application.pending;
			Application.pending = -1;
			levels[Application.loadedLevel]();
		}

		public static void Step()
		{
			for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0;)
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Running(b))
					Send(b, "Update");
			foreach (Animator animator in Live().Select(o => o.GetComponent<Animator>()).Where(a => a != null && a.enabled))
				animator.Advance();
			// Triggers run once a frame here, after every Update; Unity sends trigger messages
			// from its physics step, which comes before Update and can run zero or several times
			// in one frame.
			Triggers();
			texts.Clear();
			foreach (MonoBehaviour b in Behaviours())
				Send(b, "OnGUI");
			foreach (GameObject gone in doomed)
				Leave(gone);
			doomed.Clear();
			LoadPending();
			Input.clicked = false;
			Input.pressed = KeyCode.None;
			frame++;
		}

		// Boxes that start to overlap get OnTriggerEnter, on both sides; those that stop, OnTriggerExit.
		static void Triggers()
		{
			var boxes = Colliders().Select(c => (box: c, min: c.min, max: c.max)).OrderBy(b => b.min.x).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				(Collider a, Vector3 min, Vector3 max) = boxes[i];
				for (int j = i + 1; j < boxes.Count && boxes[j].min.x <= max.x; j++)
				{
					(Collider b, Vector3 min2, Vector3 max2) = boxes[j];
					// Any two overlapping boxes meet here, touching edges included; Unity sends
					// trigger messages only when one collider of the pair is a trigger and one of
					// the two carries a Rigidbody.
					if (min2.y <= max.y && min.y <= max2.y && min2.z <= max.z && min.z <= max2.z)
						now.Add(a.id < b.id ? (a, b) : (b, a));
				}
			}
			foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)).ToList())
				Meet("OnTriggerEnter", a, b);
			HashSet<Collider> live = new HashSet<Collider>(boxes.Select(b => b.box));
			foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && live.Contains(p.Item1) && live.Contains(p.Item2)).ToList())
				Meet("OnTriggerExit", a, b);
			touching = now;
		}

		static void Meet(string message, Collider a, Collider b)
		{
			foreach (MonoBehaviour behaviour in Behaviours(a.gameObject))
				Send(behaviour, message, b);
			foreach (MonoBehaviour behaviour in Behaviours(b.gameObject))
				Send(behaviour, message, a);
		}
	}
}

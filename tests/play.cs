using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the levels as the host builds them: load, frames and input.
/// </summary>
static class play {
	public static List<string> logged = new List<string>();

	public static void load (int level, int seed = 1) {
		Random.InitState(seed);
		Engine.levels = game.levels;
		Engine.log = logged.Add;
		Engine.quit = false;
		logged.Clear();
		Application.LoadLevel(level);
		Engine.LoadPending();
	}

	// The runner after its first frame, with the camera stopped so that only what a test moves meets the pony.
	public static Transform stopped_run (int level = 1) {
		load(level);
		frames(1);
		find("Main Camera").GetComponent<Go>().enabled = false;
		return find("pony").transform;
	}

	public static void frames (int n) {
		for (int i = 0; i < n; i++) {
			Engine.Step();
		}
	}

	public static void click (float x, float y) {
		Engine.Click(x, y);
		Engine.Step();
	}

	public static GameObject find (string name) {
		return GameObject.Find(name);
	}

	public static List<GameObject> all (string prefix) {
		return Engine.Live().Where(o => o.name.StartsWith(prefix)).ToList();
	}

	// Moves the live object of that name, or a new placed one, onto the pony and runs a frame.
	public static GameObject touch (string name, Transform pony) {
		GameObject thing = find(name);
		if (thing == null) {
			thing = new GameObject(name);
			thing.AddComponent<Collider>();
		}
		thing.transform.position = pony.position;
		frames(1);
		return thing;
	}

	public static void no_gold () {
		File.Delete("PlayerPrefs.txt");
	}
}

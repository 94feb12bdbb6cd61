// The host that stands in for Unity's player: it builds the game's four levels in code from blank
// placeholder objects, runs the frames through the engine stand-in and feeds them input from stdin.
using System;
using UnityEngine;

public static class game {
	// The build list: 0 main menu, 1 the level, 2 the procedural world, 3 game over.
	public static readonly Action[] levels = { main_menu, runner, runner, game_over };
	/// <summary>
	/// Half-width c of the blocks, one value per group of five: blocks 0 to 4 use 1.5, 5 to 9 use
	/// 3, 10 to 14 use 7.5 and 15 to 19 use 17.5, so block 7 is 6 wide.
	/// </summary>
	static readonly float[] sizes = { 1.5f, 3f, 7.5f, 17.5f };

	/// <summary>
	/// An optional first argument seeds Random, so the same seed and commands give the same run;
	/// input is read until stdin ends or Application.Quit sets Engine.quit.
	/// </summary>
	static void Main (string[] args) {
		if (args.Length > 0) {
			UnityEngine.Random.InitState(int.Parse(args[0]));
		}
		Engine.levels = levels;
		Engine.log = Console.WriteLine;
		// LoadLevel only logs and records the index as pending; the LoadPending call after it is
		// what acts on it, so Engine.levels must already be set.
		Application.LoadLevel(0);
		Engine.LoadPending();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			// Runs of spaces give no empty words, and a blank line is skipped without printing
			// status.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			if (words[0] == "frames") {
				// A frame count stops early once a frame sets quit, so frames after
				// Application.Quit are not run.
				for (int i = 0; i < int.Parse(words[1]) && !Engine.quit; i++) {
					Engine.Step();
				}
			}
			else if (words[0] == "click") {
				Engine.Click(float.Parse(words[1]), float.Parse(words[2]));
				// One frame is stepped right after the input, so that frame's scripts see the
				// click or key.
				Engine.Step();
			}
			else if (words[0] == "key") {
				// The name must match a KeyCode member exactly, as Enum.Parse is case-sensitive
				// here.
				Engine.Press(Enum.Parse<KeyCode>(words[1]));
				Engine.Step();
			}
			else if (words[0] == "list") {
				foreach (GameObject o in Engine.Live()) {
					Console.WriteLine(o.name + " " + o.transform.position);
				}
			}
			else {
				Console.WriteLine("commands: frames N, click X Y, key NAME, list");
				// continue skips the status lines, so help is printed alone.
				continue;
			}
			// After each command, the level, the frame and every text that the GUI calls added to
			// Engine.texts are printed.
			Console.WriteLine("level " + Application.loadedLevel + ", frame " + Engine.frame);
			foreach (string text in Engine.texts) {
				Console.WriteLine("  " + text);
			}
		}
	}

	// A named object at a world position, with a box of that size unless the size is 0.
	static GameObject box (string name, float x, float y, float w, float h, float d, Transform parent = null) {
		GameObject made = new GameObject(name);
		// The parent is set before the position, so x and y are world coordinates whatever the
		// parent. A width of 0 adds no Collider, so Physics.Raycast never hits such a marker.
		made.transform.SetParent(parent);
		made.transform.position = new Vector3(x, y, 0);
		if (w > 0) {
			made.AddComponent<Collider>().size = new Vector3(w, h, d);
		}
		return made;
	}

	static Transform prefab (GameObject made) {
		Engine.Prefab(made);
		return made.transform;
	}

	static Transform camera () {
		GameObject cam = new GameObject("Main Camera");
		// Camera.main finds the camera by this tag. At z -10 it sits in front of the boxes, since
		// its rays run along +z.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		return cam.transform;
	}

	/// <summary>
	/// The animator starts in "idle". The bool named after the button leads to the given state, so
	/// setting "start" moves the start button to "go".
	/// </summary>
	static Transform button (string name, float y, string state, out Animator anim) {
		GameObject made = box(name, 0, y, 3, 1, 1);
		anim = made.AddComponent<Animator>();
		anim.state = "idle";
		anim.AddTransition(name, state);
		return made.transform;
	}

	static void main_menu () {
		camera();
		menu1 menu = new GameObject("menu").AddComponent<menu1>();
		menu.button1 = button("start", 2f, "go", out menu.anim_start);
		menu.button2 = button("options", 0.5f, "options", out menu.anim_options);
		menu.button3 = button("shop", -1f, "shop", out menu.anim_shop);
		menu.button4 = button("mygames", -2.5f, "mygames", out menu.anim_mygames);
		new GameObject("knopka").AddComponent<knopka>();
	}

	static void game_over () {
		camera();
		new GameObject("menu_konec").AddComponent<menu_konec>();
		box("menu", -2, 0, 3, 1, 1);
		box("again", 2, 0, 3, 1, 1);
	}

	// A group of n coins named "monetka".
	static Transform coins (string name, int n) {
		// The group has no collider. The coins are 0.4 apart and centred on it: n = 3 gives x
		// -0.4, 0 and 0.4.
		GameObject group = box(name, 0, 0, 0, 0, 0);
		for (int k = 0; k < n; k++) {
			box("monetka", (k - (n - 1) / 2f) * 0.4f, 0, 0.3f, 0.3f, 0.3f, group.transform);
		}
		return prefab(group);
	}

	// The level and the procedural world: the camera runs with the pony on it.
	static void runner () {
		Transform cam = camera();
		cam.gameObject.AddComponent<Go>();
		cam.gameObject.AddComponent<Interface_game>();
		// The enemy zone and the pony are children of the camera, so Go's move along +x carries
		// them with it.
		box("enemy_zone", 6, 0.25f, 16, 10, 10, cam).AddComponent<start_enemy>();
		GameObject pony = box("pony", 0, 0.25f, 1, 5, 5, cam);
		pony.AddComponent<kolvo_jumps>().jump = pony.AddComponent<Animator>();
		pony.AddComponent<deadh_pony>().cam = cam;
		GameObject cloud = box("grozovaia_tucha", 30, 0.25f, 2, 1, 2);
		cloud.tag = "konec";
		box("molnia", 30, -0.5f, 0, 0, 0, cloud.transform);
		GameObject check = box("CheckM", 20, 4, 1, 1, 1);
		box("sign", 20, 5, 0, 0, 0, check.transform).SetActive(false);
		Transform moneti1 = coins("moneti1", 1), moneti2 = coins("moneti2", 3), moneti3 = coins("moneti3", 5);
		Transform[] blocks = new Transform[20];
		// runner builds both level 1 and level 2 of the list, and loadedLevel tells them apart.
		if (Application.loadedLevel == 2) {
			for (int i = 0; i < 20; i++) {
				blocks[i] = procedure_block(i, moneti1, moneti2, moneti3);
			}
			cam.gameObject.AddComponent<create_procedure_world>().cubs = blocks;
			// The procedural world returns here, so it gets no create_world, spawn point, pickups,
			// dog or wall.
			return;
		}
		create_world world = new GameObject("world").AddComponent<create_world>();
		world.little_cube = prefab(new GameObject("little_cube"));
		world.mid_cube = prefab(new GameObject("mid_cube"));
		world.big_cube = prefab(new GameObject("big_cube"));
		world.big_vary_cube = prefab(new GameObject("big_vary_cube"));
		for (int i = 0; i < 20; i++) {
			blocks[i] = level_block(i);
		}
		world.cubes = blocks;
		world.spawn = box("spawn", -2, -0.5f, 0, 0, 0).transform;
		world.pluyha_one = prefab(box("pluyha", 0, 0, 0.5f, 0.5f, 0.5f));
		world.pluyha_super = prefab(box("pluyha_super", 0, 0, 0.5f, 0.5f, 0.5f));
		world.moneti1 = moneti1;
		world.moneti2 = moneti2;
		world.moneti3 = moneti3;
		GameObject dog = box("dog", 0, 0, 0.8f, 0.8f, 0.8f);
		dog.tag = "konec";
		// A dog starts with its Animator and Go_sobaka off, so it stays put until something
		// enables them.
		dog.AddComponent<Animator>().enabled = false;
		dog.AddComponent<Go_sobaka>().enabled = false;
		// The front plate spans x -0.5 to -0.4, just outside the dog's left face, on the -x side
		// it runs toward.
		box("dog_front", -0.45f, 0, 0.1f, 0.8f, 0.8f, dog.transform).AddComponent<stop_dog>();
		world.sobaka = prefab(dog);
		GameObject wall = box("wall", 0, 0, 0, 0, 0);
		box("stena", 0, 0.5f, 0.3f, 2, 2, wall.transform);
		world.stena = prefab(wall);
	}

	// A block of create_world, 2c wide: its markers sit on its first child's first child, at the
	// pony's height; mid and big blocks also hold dog points and, on the pony's side, wall points.
	static Transform level_block (int i) {
		// Integer division picks the group: i = 12 gives sizes[2] = 7.5.
		float c = sizes[i / 5];
		GameObject block = box("cube_" + i, 0, -0.5f, 2 * c, 1, 2);
		Transform markers = box("spawns", 0, -0.5f, 0, 0, 0, box("model", 0, -0.5f, 0, 0, 0, block.transform).transform).transform;
		string[] pickups = { "one", "two", "tree", "super" };
		for (int k = 0; k < 12; k++) {
			// Twelve markers spaced c/6 apart across the 2c width: with c = 1.5, k = 0 sits at
			// -1.375 and k = 11 at 1.375.
			box("Spawn_pluyh_" + pickups[k / 3] + (k % 3 + 1), -c + (k + 0.5f) * c / 6, 0.25f, 0, 0, 0, markers);
		}
		for (int k = 1; k <= 3; k++) {
			// The coin markers sit at -c/2, 0 and c/2.
			box("Spawn_monetok" + k, (k - 2) * c / 2, 0.25f, 0, 0, 0, markers);
		}
		// Only blocks 5 to 14, the ones with c 3 or 7.5, get dog and wall points.
		if (i >= 5 && i < 15) {
			box("Spawn_sobaki1", 0.5f * c, 0.25f, 0, 0, 0, markers);
			box("Spawn_sobaki2", 0.8f * c, 0.25f, 0, 0, 0, markers);
			for (int k = 1; k <= 3; k++) {
				// The wall points sit at -0.5c, -0.2c and 0.1c: with c = 3 they are at -1.5, -0.6
				// and 0.3.
				box("spawn_stena" + k, (0.3f * k - 0.8f) * c, 0.25f, 0, 0, 0, markers);
			}
		}
		return prefab(block);
	}

	// A block of the procedural world: hidden parts that procedure_dopolnenie switches on, and the
	// coin markers of kub_sozdaet_moneti.
	static Transform procedure_block (int i, Transform moneti1, Transform moneti2, Transform moneti3) {
		float c = sizes[i / 5];
		GameObject block = box("block_" + i, 0, 0, 2 * c, 1, 2);
		block.AddComponent<procedure_dopolnenie>();
		kub_sozdaet_moneti coins = block.AddComponent<kub_sozdaet_moneti>();
		coins.moneti1 = moneti1;
		coins.moneti2 = moneti2;
		coins.moneti3 = moneti3;
		for (int k = 1; k <= 3; k++) {
			// These coin markers take the x of create_world's Spawn_monetok markers, but they sit
			// 0.5 above the block's origin.
			box("coin" + k, (k - 2) * c / 2, 0.5f, 0, 0, 0, block.transform);
		}
		box("grass", 0, 0.5f, 0, 0, 0, block.transform).SetActive(false);
		box("flowers", 0, 0.5f, 0, 0, 0, block.transform).SetActive(false);
		return prefab(block);
	}
}

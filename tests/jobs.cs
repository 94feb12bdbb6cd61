/*
 * Checks each job of the game end to end: a test loads a level through play, which seeds Random
 * and hands the level builders to the stub Engine, then steps frames or clicks and reads back the
 * live scene, the texts drawn in the last frame, the log and the game's static fields. Static
 * fields such as Interface_game.score and Go.speed carry over between tests, so tests set them
 * before use or check that the game puts them back. A click runs a whole frame, and a level asked
 * for during that frame is built at its end.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static play;

/// <summary>
/// One test a job of the game, through the levels as the host builds them.
/// </summary>
public class jobs {
	[Fact]
	public void main_menu_shows_gold_plays_buttons_and_starts_the_level () {
		no_gold();
		PlayerPrefs.SetInt("score", 7);
		load(0);
		frames(1);
		Assert.Contains("Gold: 7", Engine.texts);
		// Clicks count pixels from the bottom left while GUI rects count from the top, so on the
		// 600-pixel screen click(400, 330) tests GUI y 270, (400, 240) y 360 and (400, 150) y 450.
		click(400, 330);
		click(400, 240);
		click(400, 150);
		foreach (string button in new[] { "options", "shop", "mygames" }) {
			Assert.True(find(button).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(button));
		}
		// OpenURL only writes to the log in the stub, so the opened address is read from logged.
		Assert.Contains(logged, l => l.StartsWith("OpenURL https://"));
		click(400, 420);
		// The start button does not load in its own frame: loadedLevel is still 0 until the next
		// frame, which draws LOADING... and then builds level 1.
		Assert.Equal(0, Application.loadedLevel);
		frames(1);
		Assert.Contains("LOADING...", Engine.texts);
		Assert.Equal(1, Application.loadedLevel);
		// Level 0 is loaded again because level 1 has replaced the menu; Escape counts for one
		// frame only, as Step clears the pressed key.
		load(0);
		Engine.Press(KeyCode.Escape);
		frames(1);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void procedural_world_button_loads_level_2 () {
		load(0);
		click(700, 120);
		// Here the load happens within the click's own frame, since Step builds a pending level at
		// the end of that frame.
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void level_build_lays_100_blocks_with_their_pickups_and_removes_the_markers () {
		load(1);
		// An inactive pony's collider is out of the live scene, so it picks nothing up before the
		// counts.
		find("pony").SetActive(false);
		frames(1);
		Assert.Equal(100, all("cube_").Count);
		Assert.Equal(100, all("moneti").Count);
		int powerups = all("pluyha").Count;
		Assert.InRange(powerups, 60, 95);
		// all matches by prefix, so powerups already includes the super ones; the upper bound
		// leaves at least one plain pluyha.
		Assert.InRange(all("pluyha_super").Count, 1, powerups - 1);
		Assert.NotEmpty(all("dog(Clone)"));
		Assert.NotEmpty(all("wall(Clone)"));
		Assert.Empty(all("Spawn_pluyh"));
		Assert.Empty(all("Spawn_monetok"));
	}

	[Fact]
	public void block_coins_are_three_groups_raised_and_set_at_depth () {
		load(2);
		frames(10);
		// Only blocks whose coin1 sits at z -2.1 are counted, and each of them must bring three
		// coins.
		var blocks = all("block_").Where(b => b.transform.FindChild("coin1").position.z == -2.1f).ToList();
		Assert.NotEmpty(blocks);
		Assert.Equal(3 * blocks.Count, all("moneti").Count);
		Assert.All(all("moneti"), g => {
			Assert.Equal(-2.1f, g.transform.position.z);
			Assert.InRange(g.transform.position.y, 0.5f + 1, 0.5f + 2);
		});
	}

	[Fact]
	public void procedural_world_builds_ahead_of_the_camera_and_blocks_switch_their_children_on () {
		// Seed 5 fixes the Random rolls, so the same world is built each time; the storm cloud is
		// switched off so that it cannot end the run during the long stretch below.
		load(2, 5);
		find("grozovaia_tucha").SetActive(false);
		frames(1);
		GameObject first = all("block_").Single();
		frames(3);
		Assert.False(first.transform.FindChild("grass").gameObject.activeInHierarchy);
		frames(3);
		Assert.True(first.transform.FindChild("flowers").gameObject.activeInHierarchy);
		Assert.False(first.GetComponent<procedure_dopolnenie>().enabled);
		int built = all("block_").Count;
		// 600 frames at 0.02 seconds and Go's speed of 3.1 carry the camera 600 × 0.02 × 3.1 =
		// 37.2 units along x.
		frames(600);
		float x = find("Main Camera").transform.position.x;
		Assert.True(all("block_").Count > built);
		Assert.Contains(all("block_"), b => b.transform.position.x > x + 10);
		Assert.DoesNotContain(all("block_"), b => b.transform.position.x > x + 20 + 17.5f);
		// Neighbouring blocks are one pit apart: every roll builds a block.
		var row = all("block_").Select(b => b.transform).OrderBy(b => b.position.x).ToList();
		for (int i = 1; i < row.Count; i++) {
			// The pit is the gap between box edges: centres 0 and 5.3 with widths 2 and 4 give 5.3
			// − (2 + 4) / 2 = 2.3.
			float pit = row[i].position.x - row[i - 1].position.x - (row[i].GetComponent<Collider>().size.x + row[i - 1].GetComponent<Collider>().size.x) / 2;
			Assert.Contains(new[] {2.3f, 4f, 7.5f}, y => System.Math.Abs(y - pit) < 0.01f);
		}
	}

	[Fact]
	public void the_run_moves_the_pony_and_pickups_add_score_energy_and_flight () {
		// Score is set to 50 first, so the 0 after one frame shows that Interface_game.Start
		// clears it at each load.
		Interface_game.score = 50;
		load(1);
		GameObject pony = find("pony");
		pony.SetActive(false);
		frames(1);
		Assert.Equal(0, Interface_game.score);
		pony.SetActive(true);
		float x = pony.transform.position.x;
		frames(1);
		// One frame of Go at the default speed adds 3.1 × 0.02 = 0.062 to x; the check holds to
		// four decimal places.
		Assert.Equal(x + Go.speed * 0.02f, pony.transform.position.x, 4);
		Assert.Equal(pony.transform.position.x, find("Main Camera").transform.position.x, 4);
		Assert.False(pony.GetComponent<Animator>().GetBool("jump"));
		// The camera is stopped so the pony stays put and only what touch moves onto it can meet
		// it.
		find("Main Camera").GetComponent<Go>().enabled = false;
		int score = Interface_game.score;
		float energy = Interface_game.enerfloat;
		touch("monetka", pony.transform);
		Assert.Equal(score + 1, Interface_game.score);
		Assert.Equal(energy + 0.03f, Interface_game.enerfloat, 4);
		// The coin gave 1 score and 0.03 energy, so reaching +6 and +0.33 means a pluyha adds 5
		// score and 0.3 energy.
		touch("pluyha(Clone)", pony.transform);
		Assert.Equal(score + 6, Interface_game.score);
		Assert.Equal(energy + 0.33f, Interface_game.enerfloat, 4);
		touch("pluyha_super(Clone)", pony.transform);
		// tim is copied from kolvo_jumps.timerdint only in Interface_game's Update, so frames are
		// run before it is read.
		frames(2);
		Assert.Equal(score + 16, Interface_game.score);
		Assert.Equal(1f, Interface_game.enerfloat);
		Assert.Equal(5, Interface_game.tim);
		// 50 frames of 0.02 seconds make one second, so the whole seconds left drop from 5 to 4.
		frames(50);
		Assert.Equal(4, Interface_game.tim);
		// The HUD line gets its Flight part only while tim is above 0, with energy printed to two
		// decimals.
		Assert.Contains("Score: " + (score + 16) + "  Energy: 1.00  Flight: 4", Engine.texts);
	}

	[Fact]
	public void death_spins_stops_the_run_saves_the_score_and_loads_game_over () {
		no_gold();
		load(1);
		frames(1);
		Transform pony = find("pony").transform;
		// Score, energy and speed are set after the first frame, so Interface_game.Start has
		// already cleared the score; speed 9 and energy 0.5 let the end of the test see both put
		// back to 3.1 and 1.
		Interface_game.score = 3;
		Interface_game.enerfloat = 0.5f;
		Go.speed = 9;
		Transform molnia = find("molnia").transform;
		touch("grozovaia_tucha", pony);
		float bolt = molnia.position.x;
		Assert.False(find("Main Camera").GetComponent<Go>().enabled);
		Assert.False(pony.GetComponent<Animator>().enabled);
		Assert.False(find("Main Camera").GetComponent<Interface_game>().enabled);
		frames(60);
		Assert.InRange(pony.rotation.eulerAngles.z, 3 * 50, 3 * 51);
		Assert.Equal(bolt + 0.5f, molnia.position.x, 4);
		// Debug.Log reaches logged through Engine.log, and exactly these five one-character lines
		// appear, in this order.
		Assert.Equal(new[] { "0", "1", "2", "3", "4" }, logged.Where(l => l.Length == 1));
		// After 110 frames in all, 2.2 seconds, level 3 is loaded; no_gold at the start makes the
		// saved score exactly this run's 3.
		frames(50);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("score"));
		Assert.Equal(1f, Interface_game.enerfloat);
		Assert.Equal(3.1f, Go.speed);
	}

	[Fact]
	public void game_over_menu_goes_to_the_menu_or_again () {
		load(3);
		click(280, 300);
		Assert.Contains("LOADING...", Engine.texts);
		Assert.Equal(0, Application.loadedLevel);
		load(3);
		click(520, 300);
		Assert.Equal(1, Application.loadedLevel);
	}

	// As the host makes a prefab: a box named for the enemy, its moving part on a child.
	static GameObject enemy (string name, float x, System.Action<GameObject, GameObject> part) {
		GameObject root = new GameObject(name);
		root.AddComponent<Collider>();
		GameObject child = new GameObject("part");
		child.transform.SetParent(root.transform);
		part(root, child);
		// Prefab takes the root and its child out of the live scene, so only the copy made by
		// Instantiate can wake or be removed.
		Engine.Prefab(root);
		// Instantiate returns the copy of the object passed, here the root's transform, placed at
		// (x, 4, 0) with a copy of its child beneath it.
		return ((Transform)Object.Instantiate(root.transform, new Vector3(x, 4, 0), Quaternion.identity)).gameObject;
	}

	[Fact]
	public void enemy_zone_wakes_enemies_as_they_enter_and_removes_them_as_they_leave () {
		Transform pony = stopped_run();
		float x = pony.position.x + 10;
		GameObject dog = all("dog(Clone)").First(d => d.transform.position.x > x + 10);
		dog.transform.position = new Vector3(x, 4, 0);
		GameObject check = find("CheckM");
		check.transform.position = new Vector3(x, 4, 0);
		// Each built enemy has its moving part switched off, so after one frame an enabled part
		// shows that it was woken.
		GameObject[] enemies = {
			dog, check,
			enemy("samolet", x, (r, p) => r.AddComponent<Go_samolet>().enabled = false),
			enemy("chert", x, (r, p) => p.AddComponent<Animator>().enabled = false),
			enemy("shipi", x, (r, p) => p.AddComponent<Animator>().enabled = false),
			enemy("kamen_padaet", x, (r, p) => p.AddComponent<Go_kamen>().enabled = false),
		};
		frames(1);
		Assert.True(dog.GetComponent<Go_sobaka>().enabled && dog.GetComponent<Animator>().enabled);
		Assert.True(check.transform.GetChild(0).gameObject.activeInHierarchy);
		Assert.True(enemies[2].GetComponent<Go_samolet>().enabled);
		Assert.True(enemies[3].GetComponentInChildren<Animator>().enabled);
		Assert.True(enemies[4].GetComponentInChildren<Animator>().enabled);
		Assert.True(enemies[5].GetComponentInChildren<Go_kamen>().enabled);
		foreach (GameObject e in enemies) {
			// With x ten ahead of the pony, x − 20 puts every enemy ten behind it.
			e.transform.position = new Vector3(x - 20, 4, 0);
		}
		frames(1);
		Assert.All(enemies, e => Assert.DoesNotContain(e, Engine.Live()));
		Assert.DoesNotContain(check.transform.GetChild(0).gameObject, Engine.Live());
	}

	[Fact]
	public void a_running_dog_stops_at_a_wall () {
		Transform pony = stopped_run();
		create_world world = find("world").GetComponent<create_world>();
		// The dog runs at 2 units a second, 0.04 a frame; 60 frames would carry it 2.4, further
		// than the 2 units between its start and the wall, so it must stop on the way.
		float x = pony.position.x + 8;
		Object.Instantiate(world.stena, new Vector3(x, 4, 0), Quaternion.identity);
		Transform dog = (Transform)Object.Instantiate(world.sobaka, new Vector3(x + 2, 4, 0), Quaternion.identity);
		frames(1);
		Assert.True(dog.GetComponent<Go_sobaka>().enabled);
		frames(60);
		Assert.False(dog.GetComponent<Go_sobaka>().enabled);
		float stop = dog.position.x;
		frames(10);
		// Ten more frames leave x unchanged, so disabling Go_sobaka did stop it, and stop > x
		// keeps it on its own side of the wall's centre.
		Assert.Equal(stop, dog.position.x);
		Assert.True(stop > x);
	}
}

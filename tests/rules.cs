/*
 * Checks the finer rules behind the jobs: block spacing by distance zone, which blocks get a dog
 * and a wall, the pony's jump flag by height, pickup values, flight against hazards, clicks that
 * miss every button and gold summed over runs. The zones table gives each band of x its start, end
 * and three allowed gaps between blocks.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static play;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class rules {
	// create_world's zones: from x, to x, then its three gap sizes.
	static readonly float[][] zones = {
		new[] { 75f, 200, 2.76f, 4.8f, 9 },
		new[] { 200f, 350, 3.31f, 5.76f, 10.8f },
		new[] { 350f, 500, 3.97f, 6.91f, 12.96f },
		new[] { 500f, 700, 4.76f, 8.29f, 15.55f },
		new[] { 700f, 1000, 5.72f, 9.95f, 18.66f },
		new[] { 1000f, 1500, 6.86f, 11.94f, 22 },
		new[] { 2000f, float.MaxValue, 8.2f, 14.3f, 26.87f },
	};

	[Fact]
	public void level_blocks_never_overlap_have_their_zones_gaps_and_only_marked_ones_get_dogs_and_walls () {
		load(1);
		find("pony").SetActive(false);
		frames(1);
		float[] gaps = { 2.3f, 4f, 7.5f };
		var blocks = all("cube_").OrderBy(b => b.transform.position.x).ToList();
		// Reads the number between "cube_" and "(": a name such as cube_12(Clone) gives 12.
		int index (int n) => int.Parse(blocks[n].name.Split('_', '(')[1]);
		// Half-widths go by index groups of five: 0–4 give 1.5, 5–9 give 3, 10–14 give 7.5 and
		// 15–19 give 17.5, so index 12 puts start 7.5 left of the centre.
		float start (int n) => blocks[n].transform.position.x - new[] { 1.5f, 3f, 7.5f, 17.5f }[index(n) / 5];
		for (int n = 0; n < blocks.Count; n++) {
			// end is the centre plus the same half-width: 2c − (c − h) = c + h.
			float end = 2 * blocks[n].transform.position.x - start(n);
			float[] zone = zones.FirstOrDefault(z => start(n) > z[0] && start(n) < z[1]);
			// A start inside no zone, at or before 75 or between 1500 and 2000, keeps the gaps
			// used last, which begin as 2.3, 4 and 7.5.
			gaps = zone == null ? gaps : zone.Skip(2).ToArray();
			if (n + 1 < blocks.Count) {
				Assert.Contains(gaps, g => Math.Abs(start(n + 1) - end - g) < 0.01f);
			}
			// Only blocks of index 5 to 14 hold exactly one dog and one wall between their edges;
			// the others hold none.
			int marked = index(n) >= 5 && index(n) < 15 ? 1 : 0;
			Assert.Equal(marked, all("dog(Clone)").Count(d => d.transform.position.x > start(n) && d.transform.position.x < end));
			Assert.Equal(marked, all("wall(Clone)").Count(w => w.transform.position.x > start(n) && w.transform.position.x < end));
		}
	}

	[Fact]
	public void jump_flag_follows_the_height_bands_and_placed_pickups_count_as_clones_do () {
		Transform pony = stopped_run();
		Animator jump = pony.GetComponent<Animator>();
		foreach ((float y, bool flag) in new[] { (0.5f, true), (0.25f, false), (0.05f, true), (-6f, false) }) {
			pony.position = new Vector3(pony.position.x, y, 0);
			frames(1);
			Assert.Equal(flag, jump.GetBool("jump"));
		}
		// Back at 0.25, where the flag is off, before the pickups.
		pony.position = new Vector3(pony.position.x, 0.25f, 0);
		frames(1);
		int score = Interface_game.score;
		// If no live object bears the plain name, touch makes one with a collider, and it still
		// scores: 5 and 10 make the 15.
		touch("pluyha", pony);
		touch("pluyha_super", pony);
		Assert.Equal(score + 15, Interface_game.score);
	}

	[Fact]
	public void flight_spares_the_pony_until_it_runs_out_then_a_hazard_kills () {
		Transform pony = stopped_run();
		GameObject hud = find("Main Camera");
		touch("pluyha_super(Clone)", pony);
		frames(2);
		GameObject cloud = touch("grozovaia_tucha", pony);
		Assert.DoesNotContain(cloud, Engine.Live());
		// The cloud is gone from the live scene while the HUD is still on, so the run goes on
		// through flight.
		Assert.True(hud.GetComponent<Interface_game>().enabled);
		// 255 frames are 5.1 seconds, more than the 5 whole seconds of flight, so tim is 0 before
		// the dog is met.
		frames(255);
		Assert.Equal(0, Interface_game.tim);
		touch("dog(Clone)", pony);
		Assert.False(hud.GetComponent<Interface_game>().enabled);
	}

	[Fact]
	public void a_click_on_no_button_does_nothing () {
		load(0);
		click(100, 100);
		frames(2);
		foreach (string button in new[] { "start", "options", "shop", "mygames" }) {
			Assert.True(find(button).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("idle"));
		}
		load(3);
		// On the 600-pixel screen click(400, 500) tests GUI y 100.
		click(400, 500);
		Assert.DoesNotContain("LOADING...", Engine.texts);
		// The only log line is the LoadLevel 3 from load, so no button asked for a level.
		Assert.Equal(new[] { "LoadLevel 3" }, logged);
	}

	[Fact]
	public void saved_gold_adds_up_over_two_runs () {
		no_gold();
		foreach (int score in new[] { 4, 6 }) {
			Transform pony = stopped_run();
			Interface_game.score = score;
			touch("grozovaia_tucha", pony);
			// 110 frames are the span after which the death job finds level 3; scores of 4 and 6
			// add up to the 10 gold.
			frames(110);
			Assert.Equal(3, Application.loadedLevel);
		}
		load(0);
		frames(1);
		Assert.Contains("Gold: 10", Engine.texts);
	}
}

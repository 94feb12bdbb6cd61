 /*
  * Builds a level of 100 consecutive blocks when the scene starts. Start walks the spawn transform
  * forward along its local x axis. On each pass, changeRandom first retunes the gap and size odds
  * from spawn's current x, then a size is rolled and viborCubov swaps in a variant prefab from
  * cubes. The block is then instantiated and its marker children are filled with a dog, a pickup,
  * coins and a wall. Every helper reads the shared field cube, so they must run after Instantiate
  * and before cleanSpawn removes the pickup and coin markers. Spawn then advances past the rest of
  * the block plus a random gap.
  */
 using UnityEngine;

public class create_world : MonoBehaviour {
	public Transform little_cube;
    public Transform mid_cube;
    public Transform big_cube;
    public Transform big_vary_cube;
	public Transform spawn;
	Transform spawn_pluyh;
	/// <summary>
	/// Block placed in the current pass; all spawn helpers and cleanSpawn look up markers under
	/// cube.GetChild(0).GetChild(0), so every block prefab needs that two-level nesting.
	/// </summary>
	Transform cube;
	Transform spawn_monetok;
	public Transform monetka_prefab;
	public Transform pluyha_one;
    public Transform pluyha_super;
    public Transform sobaka;
    public Transform stena;
	Transform createcube;
    Transform pluyha;

    Transform monetka;
	[HideInInspector]
    public Transform[] cubes;
    public Transform moneti1;
    public Transform moneti2;
    public Transform moneti3;

    /// <summary>
    /// Extra gap after a block for gap rolls 1, 2 and 3; changeRandom multiplies them by about 1.2
    /// per distance band, e.g. 2.3, 2.76, 3.31.
    /// </summary>
    private float small_yama = 2.3f;
    private float big_yama = 4f;
    private float vary_bid_yama = 7.5f;

    /// <summary>
    /// Upper bound of the size roll; changeRandom lowers it with distance but never below 3.1, so
    /// razmer is always 0 to 3 and exactly one size branch runs.
    /// </summary>
    private float random_big_cube = 3.99f;
    /// <summary>
    /// Bounds of the gap roll; in every band the truncated result is 1, 2 or 3, so some gap is
    /// always added.
    /// </summary>
    private float random_big_yama = 3.4f;
    private float random_little_yama = 1f;
    // Use this for initialization
    void Start () {

        // Each pass moves spawn forward by the block offset otstup, instantiates the block, then
        // moves again by otstup plus a gap, so blocks never overlap as long as otstup is half the
        // block's width.
        for (int x = 0; x < 100; x++)
        {
            // Runs before both rolls so this pass already uses the band for spawn's current
            // position.
            changeRandom();
            

			float otstup = 0;

			// Casting truncates, so with 3.99 all four sizes 0..3 are possible; lowering
			// random_big_cube toward 3 later makes the largest block rare, e.g. 3.1 gives size 3
			// only when the roll is in [3, 3.1).
			int razmer = (int)Random.Range (0f, random_big_cube);

			if (razmer == 0) {
				createcube = little_cube;
				// viborCubov compares createcube against the size field, so createcube must be set
				// to it just before the call.
				viborCubov ();
				otstup = 1.5f;
			}
			if (razmer == 1) {
				createcube = mid_cube;
				viborCubov ();
				otstup = 3f;
			}
			if (razmer == 2) {
				createcube = big_cube;
				viborCubov ();
				otstup = 7.5f;
			}
			if (razmer == 3) {
				createcube = big_vary_cube;
				viborCubov ();
				otstup = 17.5f;
			}
			// otstup is half the chosen block's length; translating before instantiating centres
			// the block on spawn.
			spawn.Translate (otstup, 0, 0);
			cube = Instantiate (createcube, spawn.position, Quaternion.identity)as Transform;
            
            
            // All four read cube, so they must stay between Instantiate and cleanSpawn; dog and
            // wall copies take their marker's rotation.
            spawnSobak();
            spawnPluyhMetod();
            spawnMonetok();
            spawnSten();
			

            // With the first band's bounds 1 to 3.4, a 3 comes only from [3, 3.4), so the widest
            // gap is the rarest.
            int a = (int)Random.Range(random_little_yama, random_big_yama);

            // Example: a mid block (otstup 3) with a roll of 2 in the first band moves spawn 3 + 4
            // here, 10 in total for the pass.
            if (a == 1)
            {
                otstup = otstup + small_yama;
            }
            if (a == 2)
            {
                otstup = otstup + big_yama;
            }
            if (a == 3)
            {
                otstup = otstup + vary_bid_yama;
            }

            // Starts the next pass at the end of the gap, where the next block's half-length move
            // begins.
            spawn.Translate(otstup, 0, 0);

            // Must come last, because it destroys markers the spawn helpers above look up.
            cleanSpawn();
        }
	
	}
	  
    /// <summary>
    /// Picks one of twelve named markers in the block and places a pickup there.
    /// </summary>
    void spawnPluyhMetod()
    {

        // Truncation gives 1 to 15: cases 1 to 9 use pluyha_one, 10 to 12 use pluyha_super, and 13
        // to 15 match no case, so roughly 3 rolls in 15 leave the block without a pickup.
        switch ((int)Random.Range(1f, 15.99f))
        {
            case 1:
                // The copy is stored in pluyha but not read again in this class.
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_one1");
                pluyha = Instantiate(pluyha_one, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 2:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_one2");
                pluyha = Instantiate(pluyha_one, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 3:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_one3");
                pluyha = Instantiate(pluyha_one, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 4:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_two1");
                pluyha = Instantiate(pluyha_one, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 5:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_two2");
                pluyha = Instantiate(pluyha_one, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 6:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_two3");
                pluyha = Instantiate(pluyha_one, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 7:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_tree1");
                pluyha = Instantiate(pluyha_one, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 8:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_tree2");
                pluyha = Instantiate(pluyha_one, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 9:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_tree3");
                pluyha = Instantiate(pluyha_one, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 10:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_super1");
                pluyha = Instantiate(pluyha_super, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 11:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_super2");
                pluyha = Instantiate(pluyha_super, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;

            case 12:
                spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_super3");
                pluyha = Instantiate(pluyha_super, spawn_pluyh.position, Quaternion.identity) as Transform;
                break;
        }

    }
    /// <summary>
    /// Bounds are strict, so at exactly 75, 200, 350 and the other limits, and anywhere from 1500
    /// to 2000, no branch runs and the previous band's values stay. Below 75 the field initialisers
    /// apply.
    /// </summary>
    void changeRandom()
    {   
            // This first band raises only the gaps; size and gap odds keep their initial values.
            if (spawn.position.x > 75 && spawn.position.x <200)
            { 
                small_yama = 2.76f;
                big_yama = 4.8f;
                vary_bid_yama = 9f;
            }
            // Example: at x 250 the gaps are 3.31, 5.76 and 10.8, and the largest block needs a
            // size roll in [3, 3.7).
            if (spawn.position.x > 200 && spawn.position.x<350)
            {
                small_yama = 3.31f;
                big_yama = 5.76f;
                vary_bid_yama = 10.8f;

                random_big_cube = 3.7f;

                random_big_yama = 3.5f;
                random_little_yama = 1.2f;
            }
            if (spawn.position.x > 350 && spawn.position.x <500)
            {
                small_yama = 3.97f;
                big_yama = 6.91f;
                vary_bid_yama = 12.96f;

                random_big_cube = 3.6f;

                random_big_yama = 3.6f;
                random_little_yama = 1.3f;
            }

            if (spawn.position.x > 500 && spawn.position.x < 700)
            {
                small_yama = 4.76f;
                big_yama = 8.29f;
                vary_bid_yama = 15.55f;

                random_big_cube = 3.5f;

                random_big_yama = 3.65f;
                random_little_yama = 1.45f;
            }
            if (spawn.position.x > 700 && spawn.position.x < 1000)
            {
                small_yama = 5.72f;
                big_yama = 9.95f;
                vary_bid_yama = 18.66f;

                random_big_cube = 3.3f;

                random_big_yama = 3.7f;
                random_little_yama = 1.6f;
            }
            if (spawn.position.x > 1000 && spawn.position.x < 1500)
            {
                small_yama = 6.86f;
                big_yama = 11.94f;
                vary_bid_yama = 22f;

                random_big_cube = 3.2f;

                random_big_yama = 3.8f;
                random_little_yama = 1.7f;
            }
            // Past 2000 the largest block needs a roll in [3, 3.1), while the gap roll from 1.8 to
            // 3.99 gives 1 only in [1.8, 2).
            if (spawn.position.x > 2000)
            {
                small_yama = 8.2f;
                big_yama = 14.3f;
                vary_bid_yama = 26.87f;

                random_big_cube = 3.1f;

                random_big_yama = 3.99f;
                random_little_yama = 1.8f;
            }
        }
        
    

    /// <summary>
    /// Chooses one of three coin markers, a coin prefab and a small height offset, then places the
    /// coin.
    /// </summary>
    void spawnMonetok()
    {
        switch ((int)Random.Range(1f, 3.99f))
        {
            case 1:
                spawn_monetok = cube.GetChild(0).GetChild(0).FindChild("Spawn_monetok1");
                break;

            case 2:
                spawn_monetok = cube.GetChild(0).GetChild(0).FindChild("Spawn_monetok2");
                break;

            case 3:
                spawn_monetok = cube.GetChild(0).GetChild(0).FindChild("Spawn_monetok3");
                break;
        }

        // 0 and 1 each span a whole unit but 2 only [2, 2.4], so moneti3 is chosen about one time
        // in six.
        int c = (int)Random.Range(0f, 2.4f);
        if (c == 0)
        {
            // c is always 0 to 2, so this public field is overwritten every call and its Inspector
            // value never places a coin.
            monetka_prefab = moneti1;
        }
        if (c == 1)
        {
            monetka_prefab = moneti2;
        }
        if (c == 2)
        {
            monetka_prefab = moneti3;
        }

        // Moves the marker itself by up to 0.5 up or down; cleanSpawn destroys it later in the
        // same pass.
        spawn_monetok.position = new Vector3(spawn_monetok.position.x, spawn_monetok.position.y + Random.Range(-0.5f, 0.5f), spawn_monetok.position.z);

        monetka = Instantiate(monetka_prefab, spawn_monetok.position, Quaternion.identity) as Transform;
    }
    /// <summary>
    /// Blocks without Spawn_sobaki1 get no dog. Blocks that have it also need Spawn_sobaki2, since
    /// the roll picks 1 from [1, 2) or 2 from [2, 2.99], close to even.
    /// </summary>
    void spawnSobak()
    {
        if (cube.GetChild(0).GetChild(0).FindChild("Spawn_sobaki1")!= null)
        {
            if ((int)Random.Range(1f, 2.99f) == 1)
            {
                Instantiate(sobaka, cube.GetChild(0).GetChild(0).FindChild("Spawn_sobaki1").position, cube.GetChild(0).GetChild(0).FindChild("Spawn_sobaki1").rotation);
            }
            else
            {
                Instantiate(sobaka, cube.GetChild(0).GetChild(0).FindChild("Spawn_sobaki2").position, cube.GetChild(0).GetChild(0).FindChild("Spawn_sobaki2").rotation);
            }
        }   

        
    }
   /// <summary>
   /// Each size maps to five consecutive cubes entries: little 0 to 4, mid 5 to 9, big 10 to 14,
   /// big_vary 15 to 19. For example, Random.Range(5f, 9.99f) truncates to 5 through 9.
   /// </summary>
   void viborCubov()
   {
		if (createcube == little_cube) {
			int a = (int)Random.Range (0f, 4.99f);
			createcube = cubes [a];
		}
		if (createcube == mid_cube) {
			int a = (int)Random.Range (5f, 9.99f);
			createcube = cubes [a];
		}
		if (createcube == big_cube) {
			int a = (int)Random.Range (10f, 14.99f);
			createcube = cubes [a];
		}
		if (createcube == big_vary_cube) {
			int a = (int)Random.Range (15f, 19.99f);
			createcube = cubes [a];
		}
   }
   /// <summary>
   /// The wall appears only in blocks that have spawn_stena1; those also need spawn_stena2 and
   /// spawn_stena3, since a is 1 to 3 with the last value slightly rarer.
   /// </summary>
   void spawnSten()
   {
       if (cube.GetChild(0).GetChild(0).FindChild("spawn_stena1") != null)
       {
           int a = (int)Random.Range(1f, 3.99f);
           if (a == 1)
           {
               Instantiate(stena, cube.GetChild(0).GetChild(0).FindChild("spawn_stena1").position, cube.GetChild(0).GetChild(0).FindChild("spawn_stena1").rotation);
           }
           else if (a == 2)
           {
               Instantiate(stena, cube.GetChild(0).GetChild(0).FindChild("spawn_stena2").position, cube.GetChild(0).GetChild(0).FindChild("spawn_stena2").rotation);
           }
           else if (a == 3)
           {
               Instantiate(stena, cube.GetChild(0).GetChild(0).FindChild("spawn_stena3").position, cube.GetChild(0).GetChild(0).FindChild("spawn_stena3").rotation);
           }
           
       }
   }

   /// <summary>
   /// Destroys the twelve pickup markers and three coin markers of the current block. Each lookup
   /// dereferences its result, so every block prefab must contain all fifteen. Unity defers Destroy
   /// until after the current frame's update.
   /// </summary>
   void cleanSpawn()
   {
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_one1");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_one2");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_one3");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_two1");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_two2");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_two3");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_tree1");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_tree2");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_tree3");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_super1");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_super2");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_pluyh_super3");
       Destroy(spawn_pluyh.gameObject);

       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_monetok1");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_monetok2");
       Destroy(spawn_pluyh.gameObject);
       spawn_pluyh = cube.GetChild(0).GetChild(0).FindChild("Spawn_monetok3");
       Destroy(spawn_pluyh.gameObject);
   }


}

/*
 * Main menu. A click raycasts from the cursor up to 50 units and triggers the animation of
 * whichever named button it hits, while the saved gold total is shown and Escape quits. Starting
 * the game waits for the start animation to reach its "go" state, then loads scene 1 behind a
 * loading overlay.
 */
using UnityEngine;

public class menu1 : MonoBehaviour {
    private bool Loading= false;

    Ray ray;
	RaycastHit hit;
	Touch touch;
    public Animator anim_start;
	public Animator anim_options;
	public Animator anim_shop;
    public Animator anim_mygames;
    public Transform button1;
	public Transform button2;
	public Transform button3;
	public Transform button4;
	public Material[] phones;
	public Material[] cubes;

    public GUIStyle BackGround;


	// Use this for initialization
    string scoree;
    public GUIStyle ScoreStyle;
	void Start () {
        // Read once, so the gold shown does not change while the menu stays open.
        scoree = PlayerPrefs.GetInt("score").ToString();
	}
	
	// Update is called once per frame
	void Update () {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        
        // Cleared every frame, so a click raises its flag for only one frame and the animator has
        // to pick it up from that pulse.
        anim_start.SetBool("start", false);
		anim_options.SetBool("options", false);
		anim_shop.SetBool("shop", false);
        anim_mygames.SetBool("mygames", false);
        
 
        if(Input.GetMouseButtonDown(0)) 
         {
             if (Physics.Raycast(ray, out hit, 50) && hit.collider.name == "start")
             {
                 
                     anim_start.SetBool("start", true);
                 
             }
             if (Physics.Raycast(ray, out hit, 50) && hit.collider.name == "options")
             {
                 
                     anim_options.SetBool("options", true);
                
             }
             if (Physics.Raycast(ray, out hit, 50) && hit.collider.name == "shop")
             {
                 
                     anim_shop.SetBool("shop", true);
                 
             }
             if (Physics.Raycast(ray, out hit, 50) && hit.collider.name == "mygames")
             {

                 anim_mygames.SetBool("mygames", true);
                 // Besides its animation, this button opens an external page.
                 Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
             }
         }


                // Checked every frame on layer 0, independent of clicks.
                if (anim_start.GetCurrentAnimatorStateInfo(0).IsName("go"))
                {
                    Loading = true;
                    Application.LoadLevel(1);
                }

            if (Input.GetKeyDown(KeyCode.Escape))
            { 
                Application.Quit(); 
            }
        }

    void OnGUI()
    {
        // The label starts at three quarters of the screen width, e.g. x 600 on an 800-pixel
        // screen.
        GUI.Label(new Rect(Screen.width - (Screen.width/4),30,40,30),"Gold: "+scoree, ScoreStyle);
        if (Loading == true)
        {
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "LOADING...",BackGround);
        }
    }

}

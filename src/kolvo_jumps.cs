/*
 * Drives the jump animation from the player's height and handles pickups. Coins and pluyha add
 * energy and score, while a super pluyha starts a five-second flight during which energy is held
 * at 1.
 */
using UnityEngine;

public class kolvo_jumps : MonoBehaviour {
    public int Jump_force = 5;
    int posx;
    int posy;

    public Animator jump;
     bool polet = false;
    float timerd;
	public static int timerdint;
    void Start () {
        timerdint = 0;
    }
    public bool isPC;
    void Update () {
        // Net effect of the checks below: y above 0.4 gives true, 0.1 to 0.4 false, below 0.1 true
        // again, below -5 false.
        if (transform.position.y > 0.4f)
        {
            jump.SetBool("jump", true);
            
        }
        else
        {
            jump.SetBool("jump", false);
        }
        
        
        if (transform.position.y < 0.1f)
        {
            jump.SetBool("jump", true);
        }
        if (transform.position.y < -5)
        {
            jump.SetBool("jump", false);
        }
        if (polet == true)
        {
            timerd -= Time.deltaTime;
            // Whole seconds left, rounded up: 4.3 shows 5 and 0.2 shows 1; it returns to 0 when
            // the timer runs out.
            timerdint = (int)timerd+1;
            Interface_game.enerfloat = 1f;
            if (timerd < 0)
            {
                
                polet = false;
                timerdint = 0;
            }
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.name == "monetka")
        {
          Interface_game.enerfloat += 0.03f;
            Interface_game.score += 1;
            Destroy(col.gameObject);
        }
        // The "(Clone)" names match copies spawned at runtime.
        if (col.name == "pluyha" || col.name == "pluyha(Clone)") 
        {
            Interface_game.enerfloat += 0.3f;
            Interface_game.score += 5;
            Destroy(col.gameObject);
        }
        if (col.name == "pluyha_super" || col.name == "pluyha_super(Clone)")
        {
            timerd = 5f;
            Interface_game.score += 10;
            polet = true;
            Destroy(col.gameObject);
        }
    
    }
}

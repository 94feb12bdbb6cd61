/*
 * Ends the run when the player touches an obstacle tagged "konec". While Interface_game.tim is
 * positive the obstacle is destroyed instead. Otherwise the camera's Go, the child Animator and
 * Interface_game are switched off, the object spins, and after two seconds the score is banked and
 * scene 3 loads.
 */
using UnityEngine;

public class deadh_pony : MonoBehaviour {
    private bool krutis = false;
    public Transform cam;
    Transform molnia;
    int moln = 0;
    /// <summary>
    /// Starts at 2: spinning runs while it is above 1, about the first second, and koneccc fires
    /// once it drops below 0.
    /// </summary>
    float tim = 2;
	void Update () {
        if (krutis == true)
        {
            if (tim > 1)
            {
                transform.Rotate(0, 0, 3);
                
            }
           tim -= Time.deltaTime;
           koneccc();
           {
               // Moves the cloud's child 0.1 along x for the first five frames only; moln keeps
               // counting afterwards.
               if (molnia != null)
               {
                   if (moln < 5)
                   {
                       molnia.transform.Translate(0.1f, 0, 0);
                       Debug.Log(moln);
                   }
                   moln++;
               }
           }
        }
	}
    void OnTriggerEnter(Collider col)
    {   
        if (col.tag == "konec")
        {
            if (col.name == "grozovaia_tucha")
            {
                molnia = col.transform.GetChild(0);
            }
            if (Interface_game.tim > 0)
            {
                Destroy(col.gameObject);
            }
            else
            {
                krutis = true;
                GameObject.Find("Main Camera").transform.GetComponent<Go>().enabled = false;
                transform.GetComponentInChildren<Animator>().enabled = false;
                cam.GetComponent<Interface_game>().enabled = false;
            }
        }

    }
    void koneccc()
    {
        if (tim < 0)
        {
            // Pushing tim to 1000 stops this branch from running again before the scene changes.
            tim = 1000;
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + Interface_game.score);
            // These statics persist across scene loads, so they are reset here for the next run.
            Interface_game.enerfloat = 1f;
            Go.speed = 3.1f;

            Application.LoadLevel(3);
        }
    }
}

/*
 * Trigger zone that wakes obstacles as they enter and destroys them as they leave, matching
 * colliders by name. The "(Clone)" names catch copies spawned at runtime.
 */
using UnityEngine;

public class start_enemy : MonoBehaviour {

	
	void OnTriggerEnter(Collider col)
	{
		if (col.name == "CheckM") {
			// CheckM objects only get their first child activated on entry, and on exit they are
			// deactivated, not destroyed.
			col.transform.GetChild(0).gameObject.SetActive(true);
		}
		if (col.name == "samolet(Clone)") {
			// Entry enables movement or animation components; exit destroys objects of the same
			// names.
			col.gameObject.GetComponent<Go_samolet>().enabled = true;
		}
		if (col.name == "chert(Clone)") {
			col.gameObject.GetComponentInChildren<Animator> ().enabled = true;
		}
        if (col.name == "dog(Clone)")
        {
            col.gameObject.GetComponentInChildren<Animator>().enabled = true;
            col.gameObject.GetComponent<Go_sobaka>().enabled = true;
        }
        if (col.name == "shipi(Clone)")
        {
            col.gameObject.GetComponentInChildren<Animator>().enabled = true;
        }
        if (col.name == "kamen_padaet(Clone)")
        {
            col.gameObject.GetComponentInChildren<Go_kamen>().enabled = true;
        }
	}
	void OnTriggerExit(Collider col)
	{
		if (col.name == "CheckM") {
			col.gameObject.SetActive(false);
		}
		if (col.name == "samolet(Clone)") {
			Destroy (col.gameObject);
		}
		if (col.name == "chert(Clone)") {
			Destroy (col.gameObject);
		}
        if (col.name == "dog(Clone)")
        {
            Destroy(col.gameObject);
        }
        if (col.name == "shipi(Clone)")
        {
            Destroy(col.gameObject);
        }
        if (col.name == "kamen_padaet(Clone)")
        {
            Destroy(col.gameObject);
        }
	}
}

/*
 * Activates this object's children one per frame in index order, then disables the component once
 * all are active.
 */
using UnityEngine;

public class procedure_dopolnenie : MonoBehaviour {
    int nom = 0;
    Transform chil;
	// Update is called once per frame
	void Update () {
	    
            
        if (nom <this.transform.childCount)
        {
            chil = this.transform.GetChild(nom);
            chil.gameObject.SetActive(true);
            nom++;
        }
        else
        {
            enabled = false;
        }

        
	}
}

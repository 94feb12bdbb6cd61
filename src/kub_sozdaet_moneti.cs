/*
 * On start, lifts the child markers coin1, coin2 and coin3 by a random 1 to 2 units and sets them
 * to world z -2.1. It then places a randomly chosen coin prefab at each.
 */
using UnityEngine;

public class kub_sozdaet_moneti : MonoBehaviour {
    public Transform monetka;
    public Transform midmonetka;
    public Transform sypermonetka;
    Transform inst;
   
    Transform spawn1;
    Transform spawn2;
    Transform spawn3;
    float corect_moneti;

    public Transform moneti1;
    public Transform moneti2;
    public Transform moneti3;

	void Start () {
        spawn1 = transform.FindChild("coin1");
        spawn2 = transform.FindChild("coin2");
        spawn3 = transform.FindChild("coin3");

        spawn1.position = new Vector3(spawn1.position.x, spawn1.position.y + Random.Range(1f, 2f), -2.1f);
        spawn2.position = new Vector3(spawn2.position.x, spawn2.position.y + Random.Range(1f, 2f), -2.1f);
        spawn3.position = new Vector3(spawn3.position.x, spawn3.position.y + Random.Range(1f, 2f), -2.1f);

        
        // Called before each Instantiate, so the three coins are chosen independently; monetka's
        // Inspector value is always replaced first.
        RandomisePrefabov();
        inst = Instantiate(monetka, spawn1.position, Quaternion.identity) as Transform;
        RandomisePrefabov();
        inst = Instantiate(monetka, spawn2.position, Quaternion.identity) as Transform;
        RandomisePrefabov();
        inst = Instantiate(monetka, spawn3.position, Quaternion.identity) as Transform;
	}
    void RandomisePrefabov()
    {
        // 0 and 1 each span a whole unit but 2 only [2, 2.4], so moneti3 comes about one time in
        // six.
        int a = (int)Random.Range(0f, 2.4f);
        if (a == 0)
        {
            monetka = moneti1;
        }
        if (a == 1)
        {
            monetka = moneti2;
        }
        if (a == 2)
        {
            monetka = moneti3;
        }
    }
}

/*
 * Stops the parent dog's movement when this trigger touches an object named "stena".
 */
using UnityEngine;

public class stop_dog : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {
        if (col.name == "stena")
        {
            transform.GetComponentInParent<Go_sobaka>().enabled = false;
        }
    }
}

using UnityEngine;

/// <summary>
/// Runs the camera, and the pony on it, along +x.
/// </summary>
public class Go : MonoBehaviour {
	public static float speed = 3.1f;
	void Update () {
		transform.Translate(speed * Time.deltaTime, 0, 0);
	}
}

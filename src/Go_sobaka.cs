using UnityEngine;

/// <summary>
/// The dog runs along -x, toward the pony.
/// </summary>
public class Go_sobaka : MonoBehaviour {
	float speed = 2f;
	void Update () {
		transform.Translate(-speed * Time.deltaTime, 0, 0);
	}
}

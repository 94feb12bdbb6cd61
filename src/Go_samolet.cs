using UnityEngine;

/// <summary>
/// The plane flies along -x.
/// </summary>
public class Go_samolet : MonoBehaviour {
	float speed = 4f;
	void Update () {
		transform.Translate(-speed * Time.deltaTime, 0, 0);
	}
}

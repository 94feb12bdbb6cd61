using UnityEngine;

/// <summary>
/// The stone falls along -y.
/// </summary>
public class Go_kamen : MonoBehaviour {
	float speed = 5f;
	void Update () {
		transform.Translate(0, -speed * Time.deltaTime, 0);
	}
}

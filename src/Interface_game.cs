using UnityEngine;

/// <summary>
/// The run's HUD on the camera: score, energy and the whole seconds of flight left.
/// </summary>
public class Interface_game : MonoBehaviour {
	public static int score;
	public static float enerfloat = 1f;
	public static int tim;
	void Start () {
		// Statics outlive a level, so each run's score starts here.
		score = 0;
	}
	void Update () {
		tim = kolvo_jumps.timerdint;
	}
	void OnGUI () {
		string text = "Score: " + score + "  Energy: " + enerfloat.ToString("0.00");
		if (tim > 0) {
			text = text + "  Flight: " + tim;
		}
		GUI.Label(new Rect(10, 10, 300, 30), text);
	}
}

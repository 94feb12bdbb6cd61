using UnityEngine;

public class knopka : MonoBehaviour {
	void OnGUI(){
		// Если нажали кнопку
		if (GUI.Button (new Rect (Screen.width - Screen.width / 10 - 60,Screen.height - Screen.height / 5 - 20, Screen.width / 8, Screen.height / 15), "Procedural gen world")) {
			// Загружаем 2вой лвл = 2-й сцене в билде
			Application.LoadLevel (2);
		}
	}
}

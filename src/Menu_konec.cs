/*
 * End screen. A left click raycasts from the cursor up to 50 units: hitting "menu" loads scene 0
 * and hitting "again" loads scene 1, each behind a full-screen loading overlay.
 */
using UnityEngine;

public class menu_konec : MonoBehaviour {
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Public static, so other scripts can read it; Start sets it true and both exits clear it
    /// before loading.
    /// </summary>
    public static bool ciferblat = true;
    bool loadin;
    public GUIStyle BackGround;
    void Start() {
		ciferblat = true;
	}
	
	// Update is called once per frame
	void Update () {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if(Input.GetMouseButtonDown(0)) 
		{
			if (Physics.Raycast(ray, out hit, 50) && hit.collider.name == "menu")
			{
				loadin = true;
				ciferblat = false;
				Application.LoadLevel(0);
			}
			if (Physics.Raycast(ray, out hit, 50) && hit.collider.name == "again")
			{
				loadin = true;
				ciferblat = false;
				Application.LoadLevel(1);
			}
		}
	
	}
    void OnGUI()
    {
        if (loadin == true)
        {
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "LOADING...", BackGround);
        }
    }
}

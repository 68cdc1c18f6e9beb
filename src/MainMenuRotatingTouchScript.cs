using UnityEngine;

public class MainMenuRotatingTouchScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Any touch, or a left mouse press in the editor, sets the shared menu flag on
        // RunnerScript.
        if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
        {
            RunnerScript.showingMenuOnMainMenu = 1;
        }
	}
}

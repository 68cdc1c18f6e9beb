using UnityEngine;

public class PlaneEventScript : MonoBehaviour {
    public RunnerScript targetScript;
	// Use this for initialization
	void Start () {
        // Looks for RunnerScript on this same object; the field stays null if none is attached.
        targetScript = (RunnerScript)this.GetComponent("RunnerScript");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only fires if this object has a collider that receives mouse input.
    /// </summary>
    void OnMouseDown() {
        Debug.Log("***CLICKED");
    }
}

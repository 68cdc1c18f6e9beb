using UnityEngine;

public class RotatingCameraScript : MonoBehaviour {

	// Use this for initialization
    public float rotationSpeed = 1.0f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Moving 0.05 units left each frame while looking at the "justin"-tagged object makes the
        // camera orbit; speed depends on frame rate, and rotationSpeed is unused.
        transform.Translate(-.05f, 0, 0);
        transform.LookAt(GameObject.FindGameObjectWithTag("justin").transform);
        
	}
}

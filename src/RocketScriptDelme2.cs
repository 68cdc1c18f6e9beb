using UnityEngine;

public class RocketScriptDelme2 : MonoBehaviour {

	// Use this for initialization
    public GameObject exploddddd;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Spawns an explosion at whatever it hits, on every collision, and never removes itself.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        Debug.Log("*******ROCKET HIT");
        Instantiate(exploddddd, col.gameObject.transform.position, transform.rotation);

    }
}

/*
 * Ends a fired rocket. Each frame it checks the distance to the object named "Justin". Past 70
 * units it clears rocketInTheAir on the RunnerScript cached in Start, spawns the explosion prefab,
 * plays the clip at Justin's position and destroys itself. A hit on a blocker-tagged or
 * truck-tagged object does the same, except that the explosion appears at the struck object, which
 * is moved behind Justin rather than destroyed.
 */
using UnityEngine;

public class RocketCollider : MonoBehaviour {
    public RunnerScript runnerScript;
    public GameObject exploddddd;
    public AudioClip MyAudioClip;
		
	// Use this for initialization
	void Start () {
        runnerScript = (RunnerScript)GameObject.Find("Justin").GetComponent("RunnerScript");
	}
	
	// Update is called once per frame
	void Update () {
        float dist = Vector3.Distance(GameObject.Find("Justin").transform.position, transform.position);
        // Distance counts all three axes, so with Justin at the origin and the rocket at (0, 0,
        // 71), 71 > 70 triggers the self-destruct.
        if (dist > 70)
        {
            runnerScript.rocketInTheAir = false;
            Instantiate(exploddddd, transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(MyAudioClip, GameObject.Find("Justin").transform.position);
            Destroy(transform.gameObject);
        }
        
	}

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "containerblocker" || col.gameObject.tag == "containerblockerwall")
        {
            Debug.Log("*******ROCKET HIT");
            runnerScript.rocketInTheAir = false;
            Instantiate(exploddddd, col.gameObject.transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(MyAudioClip, GameObject.Find("Justin").transform.position);
            // Only z changes. With Justin at z = 200, a blocker lands at z = 150 and keeps its x
            // and y, while a truck goes 60 units back instead.
            float behindJustinZ = GameObject.Find("Justin").transform.position.z - 50; 
            Vector3 newpos = col.gameObject.transform.position;
            newpos.z = behindJustinZ;
            col.gameObject.transform.position = newpos;
            
            Destroy (transform.gameObject);

            
        }
        else if (col.gameObject.tag == "truck")
        {
            Debug.Log("*******ROCKET HITS THE TRUCK");
            runnerScript.rocketInTheAir = false;
            Instantiate(exploddddd, col.gameObject.transform.position, transform.rotation);
            AudioSource.PlayClipAtPoint(MyAudioClip, GameObject.Find("Justin").transform.position);
            float behindJustinZ = GameObject.Find("Justin").transform.position.z - 60; 
            Vector3 newpos = col.gameObject.transform.position;
            newpos.z = behindJustinZ;
            col.gameObject.transform.position = newpos;
            
            Destroy (transform.gameObject);
           }
    }
}

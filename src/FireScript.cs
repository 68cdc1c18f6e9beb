/*
 * Fires a projectile on the space key: Update polls the key each frame, and fire copies the scene
 * object named "Missile" 0.85 units further along z, then gives the copy a gravity-free,
 * rotation-locked Rigidbody.
 */
using UnityEngine;

public class FireScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown("space"))
        {
            fire();
        }
	}

    void fire()
    {
        GameObject old_gameObject, new_gameObject;
        int projectileSpeed = 10;

        old_gameObject = GameObject.Find("Missile");

        Vector3 position = old_gameObject.transform.position;
        position.z = position.z + 0.85f;
        new_gameObject = (GameObject)Instantiate(old_gameObject, position, old_gameObject.transform.rotation);

        new_gameObject.AddComponent<Rigidbody>();
        new_gameObject.GetComponent<Rigidbody>().mass = 100;
        new_gameObject.GetComponent<Rigidbody>().useGravity = false;
        new_gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        // Speed is 10 along this object's forward axis, so facing +z gives the copy a velocity of
        // (0, 0, 10).
        new_gameObject.GetComponent<Rigidbody>().velocity = transform.forward * projectileSpeed;

    }
}

/*
 * Drives a truck toward negative z and recycles it ahead of Justin in levels 2 and 4. Start picks
 * a random speed and sets the velocity to it along z only. Each playing frame restores that speed
 * if the truck has slowed. A truck 50 units behind Justin jumps 25 past the farthest tagged truck,
 * at least 100 ahead of him, unless that passes the level end marker. Outside play the z velocity
 * is zeroed.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class truckScript : MonoBehaviour {

	public float speed;
	public float roadlocation;
	public GameObject justin;
	public GameObject[] trucks;


	public void Start () {
		// The integer overload makes speed a whole number from -20 to -7, always below the -6
		// check in Update.
		speed = UnityEngine.Random.Range(-20, -6);
		justin = GameObject.Find("Justin");

		Rigidbody body = transform.GetComponent<Rigidbody>();
		Vector3 velocity = body.velocity;
		velocity.x = 0;
		body.velocity = velocity;

		velocity = body.velocity;
		velocity.y = 0;
		body.velocity = velocity;

		velocity = body.velocity;
		velocity.z = speed;
		body.velocity = velocity;

		transform.GetComponent<AudioSource>().Play();
		trucks = GameObject.FindGameObjectsWithTag("truck");
	}

	public void Update () {
		if (Application.loadedLevel == 2) {
			Rigidbody body = transform.GetComponent<Rigidbody>();
			if (RunnerScript.gamestate == RunnerScript.GAME_STATE_PLAYING) {
				// Because speed is at most -7, this only fires after the truck was slowed or
				// stopped, such as when play resumes after the z velocity was zeroed.
				if (body.velocity.z > -6) {
					Vector3 velocity = body.velocity;
					velocity.z = speed;
					body.velocity = velocity;
				}
				if (transform.position.z < justin.transform.position.z - 50) {
					float farthest = justin.transform.position.z + 100;
					foreach (GameObject truck in trucks) {
						if (truck.transform.position.z > farthest) {
							farthest = truck.transform.position.z;
						}
					}
					if (farthest < GameObject.Find("LevelEndEmptyObject").transform.position.z) {
						Vector3 position = transform.position;
						position.z = farthest + 25;
						transform.position = position;

						position = transform.position;
						// Level 2 lane: x from -13 to -5.
						position.x = UnityEngine.Random.Range(-13, -4);
						transform.position = position;
					}
				}
			} else {
				Vector3 velocity = body.velocity;
				velocity.z = 0;
				body.velocity = velocity;
			}
		} else if (Application.loadedLevel == 4) {
			Rigidbody body = transform.GetComponent<Rigidbody>();
			if (RunnerScript.gamestate == RunnerScript.GAME_STATE_PLAYING) {
				if (body.velocity.z > -6) {
					Vector3 velocity = body.velocity;
					velocity.z = speed;
					body.velocity = velocity;
				}
				if (transform.position.z < justin.transform.position.z - 50) {
					float farthest = justin.transform.position.z + 100;
					foreach (GameObject truck in trucks) {
						if (truck.transform.position.z > farthest) {
							farthest = truck.transform.position.z;
						}
					}
					if (farthest < GameObject.Find("LevelEndEmptyObject").transform.position.z) {
						Vector3 position = transform.position;
						position.z = farthest + 25;
						transform.position = position;

						position = transform.position;
						// Level 4 uses the other side, x from 4 to 14.
						position.x = UnityEngine.Random.Range(4, 15);
						transform.position = position;
					}
				}
			} else {
				Vector3 velocity = body.velocity;
				velocity.z = 0;
				body.velocity = velocity;
			}
		}
	}

}

/*
 * Keeps a coin group ahead of the runner found as "Justin". Once the group falls 50 units behind
 * him during play, it jumps 50 units past the farthest coin group and gets a random lane, unless
 * that would pass the level end marker.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class coinGroupScript : MonoBehaviour {

	public GameObject justin;
	public GameObject[] coinGroups;


	public void Start () {
		justin = GameObject.Find("Justin");
		coinGroups = GameObject.FindGameObjectsWithTag("coinGroup");

		Vector3 position = transform.position;
		// Parks the group far back. If Justin is past z -3950, the first playing frame finds the
		// group behind him and moves it forward.
		position.z = -4000;
		transform.position = position;

		foreach (Transform child in transform) {
			child.gameObject.SetActive(true);
		}
	}

	public void Update () {
		if (RunnerScript.gamestate == RunnerScript.GAME_STATE_PLAYING) {
			if (transform.position.z < justin.transform.position.z - 50) {
				float farthest = justin.transform.position.z + 50;
				foreach (GameObject group in coinGroups) {
					if (group.transform.position.z > farthest) {
						farthest = group.transform.position.z;
					}
				}
				if (farthest < GameObject.Find("LevelEndEmptyObject").transform.position.z) {
					Vector3 position = transform.position;
					position.z = farthest + 50;
					transform.position = position;

					position = transform.position;
					position.x = UnityEngine.Random.Range(-13, 15);
					transform.position = position;

					// Coins collected on the last pass are shown and collectable again.
					foreach (Transform child in transform) {
						child.GetComponent<Collider>().enabled = true;
						child.GetComponent<Renderer>().enabled = true;
					}
				}
			}
		}
	}

}

/*
 * Recycles blocking containers in levels 3 and 4. A container more than 50 units behind Justin
 * moves just past the farthest tagged container, never nearer than 200 units ahead of him, unless
 * that would pass the level end marker. The two levels differ only in spacing and lateral range.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class containerScript : MonoBehaviour {

	public GameObject justin;
	public GameObject[] containers;


	public void Start () {
		justin = GameObject.Find("Justin");
		containers = GameObject.FindGameObjectsWithTag("containerblocker");
	}

	public void Update () {
		if (Application.loadedLevel == 3) {
			if (RunnerScript.gamestate == RunnerScript.GAME_STATE_PLAYING && transform.position.z < justin.transform.position.z - 50) {
				// Example: Justin at z 1000 and the farthest container at 1300 gives 1300, so this
				// one goes to 1310. With none beyond 1200, it goes to 1210.
				float farthest = justin.transform.position.z + 200;
				foreach (GameObject container in containers) {
					if (container.transform.position.z > farthest) {
						farthest = container.transform.position.z;
					}
				}
				if (farthest < GameObject.Find("LevelEndEmptyObject").transform.position.z) {
					Vector3 position = transform.position;
					position.z = farthest + 10;
					transform.position = position;

					position = transform.position;
					position.x = UnityEngine.Random.Range(-13, 15);
					transform.position = position;
				}
			}
		} else if (Application.loadedLevel == 4 && RunnerScript.gamestate == RunnerScript.GAME_STATE_PLAYING) {
			if (transform.position.z < justin.transform.position.z - 50) {
				float farthest = justin.transform.position.z + 200;
				foreach (GameObject container in containers) {
					if (container.transform.position.z > farthest) {
						farthest = container.transform.position.z;
					}
				}
				if (farthest < GameObject.Find("LevelEndEmptyObject").transform.position.z) {
					Vector3 position = transform.position;
					position.z = farthest + 15;
					transform.position = position;

					position = transform.position;
					// The integer overload excludes the max, so x is -13 to -4, keeping level 4
					// containers on one side.
					position.x = UnityEngine.Random.Range(-13, -3);
					transform.position = position;
				}
			}
		}
	}

}

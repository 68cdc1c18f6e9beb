/*
 * Spins a coin each frame and, when Justin touches it, plays the shared coin sound and scores it
 * once.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class coinsScript : MonoBehaviour {

	public RunnerScript runnerScript;
	public GameObject mysoundObject;


	public void Start () {
		runnerScript = (RunnerScript)GameObject.Find("Justin").GetComponent("RunnerScript");
		mysoundObject = GameObject.Find("CoinSoundEmpty");
	}

	public void Update () {
		transform.Rotate(2f, 0f, 0f);
	}

	public void OnTriggerEnter ( Collider other  ) {
		if (other.name == "Justin") {
			mysoundObject.GetComponent<AudioSource>().Play();
			// The coin is hidden rather than destroyed, so coinGroupScript can show it again when
			// the group is moved ahead.
			GetComponent<Collider>().enabled = false;
			GetComponent<Renderer>().enabled = false;
			runnerScript.incrementScore();
		}
	}

}

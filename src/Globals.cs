using UnityEngine;

public class Globals : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Static fields are shared by every instance and are never shown in the Inspector or saved
    /// with the scene.
    /// </summary>
    [System.NonSerialized]
    public static int rockets=92;
    [System.NonSerialized]
    public static UnityScript.Lang.Array lockedLevels = new UnityScript.Lang.Array();
    [System.NonSerialized]
    public static int bonusRocketDay;
    [System.NonSerialized]
    public static int bonusRocketMonth;
    [System.NonSerialized]
    public static int bonusRocketYear;
}

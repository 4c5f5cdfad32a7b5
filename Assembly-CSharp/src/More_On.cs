using UnityEngine;

public class More_On : MonoBehaviour {

    public Transform[] OS;

	// Use this for initialization
	void Start () {
        // OS needs at least two entries; only the second is activated.
        OS[1].gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

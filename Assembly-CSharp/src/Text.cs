using UnityEngine;

public class Text : MonoBehaviour {

	private float EndTime; 
	// Use this for initialization
	void Start () {
		EndTime = Time.time + 0.4f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > EndTime) {
			// Destroys the parent object, not just this one, 0.4 seconds after Start.
			Destroy(transform.parent.gameObject);
		}
	}
}

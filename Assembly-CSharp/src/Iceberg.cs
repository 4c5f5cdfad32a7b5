/*
 * An obstacle moved left by its caller through LocalUpdate, which only moves it while game time is
 * running. It is destroyed past the left edge of the view or on a "BorderLeft" trigger. It awards
 * one point, once, when the player passes it or collides with it, unless the level is finished.
 */
using UnityEngine;

public class Iceberg : MonoBehaviour {
	
	private bool point; 

	// Update is called once per frame
	public void LocalUpdate (float Speed) {
		if (Time.timeScale > 0) {
				transform.position += Vector3.left * Speed;
		}
		// With an orthographic camera, the half-width of the view is orthographicSize × aspect.
		// The iceberg is removed at or beyond that negative x.
		if (transform.position.x <= -Camera.main.orthographicSize*Camera.main.aspect) {
			Destroy(gameObject);
		}
		if (Level_Controller.Player.transform.position.x >= transform.position.x) {
			AddIceberg();
		}
	}
	
	void AddIceberg () {
		// The point flag makes passing and colliding together still pay only one point.
		if (!point && !Global_Controller.Level.Finished) {
			point = true;
			Global_Controller.Level.AddPoints(1);
		}
	}
	void OnCollisionEnter2D(Collision2D coll) {
		if(coll.gameObject.tag == "Player"){
			AddIceberg();
		}
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.tag.Equals("BorderLeft") ){
			Destroy(gameObject);
		}
	}

}

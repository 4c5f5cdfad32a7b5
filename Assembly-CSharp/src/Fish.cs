/*
 * Awards one point when the player enters the trigger while the "Fish" animation state plays. It
 * then switches to "Fish_Idle" and moves itself away. Update re-arms the point flag once the idle
 * state is reached, so each showing pays at most once.
 */
using UnityEngine;

public class Fish : MonoBehaviour {
	
	private Animator animator;
	
	private bool point;
	
	// Use this for initialization
	void Start () {
		point = true;
		animator = GetComponentInChildren<Animator>();
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if (point && coll.tag == "Player") {
			if (animator.GetCurrentAnimatorStateInfo(0).IsName("Fish")) {
				Global_Controller.Level.Points++;
				point = false;
				animator.Play("Fish_Idle");
				transform.localPosition = new Vector3(20, 20, 20);
				
				Global_Controller.Level.SpawnText();

				// Adds one to each of achievements 0 to 3.
				for (int i=0;i<4;i++) {
					Achievements.IncrementAchievement(i,1);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Fish_Idle")) {
			point = true;
		}
	}
}

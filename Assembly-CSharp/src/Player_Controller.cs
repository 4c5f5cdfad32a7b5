/*
 * Controls the jumping player through Level_Controller's per-physics-step LocalUpdate. Holding on
 * the right half of the screen thrusts upwards through up to two jumps, and holding on the left
 * pushes down. Landing on "Ground" turns the peak upward speed into Slide, which feeds the level's
 * scroll speed and decays. Touching a "Finish" trigger ends the level.
 */
using UnityEngine;

public class Player_Controller : MonoBehaviour {

	public float jumpForce=200;
	public float maxJumpSpeed=9;
	public float Velocity;
	public float Slide;
	Animator animator;
	bool stop;
	// Use this for initialization
	int Jump;
	AudioSource sound;

	void Start () 
	{
		Level_Controller.Player=this;
		Slide=0;
		Velocity=0;
		animator=GetComponent<Animator>();
		stop=true;
		sound=GetComponent<AudioSource>();
		Jump=0;
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag.Equals ("Ground"))
		{

			RaycastHit2D RayDown = Physics2D.Raycast(transform.position, -Vector2.up);

			if(RayDown.collider!=null)
			{   //sprawdzamy czy kolizja byla od gory, jezeli tak to stopujemy else kulka leci w dol. kulka jest przesunieta w gore
				if(RayDown.point.y-transform.position.y <=0)
				{	// Ustawiamy predkosc i chodzenie

					// Landing at Velocity 9 with no slide gives Slide 6, which decays by 3 per
					// second; Jump=2 restores two jumps.
					if(Slide==0 && Velocity>0)Slide=Velocity*2/3;
					animator.SetFloat ("Velocity",0);
					Velocity=0;

					rigidbody2D.velocity=Vector2.zero;
					stop=true;
					Jump=2;
					animator.SetBool("Fly",false);
					return;
				}
			}
			transform.Translate(0,2,0);
		}
	}

	void OnTriggerEnter2D(Collider2D Coll)
	{
			if(Coll.tag=="Finish") //FINISH
			{
				if(Global_Controller.VibrateOn)Handheld.Vibrate();
				Global_Controller.Level.Finish();
				Velocity=0;
				Jump=0;
				stop=true;
				// Removing the trigger's collider stops the finish from firing again.
				Destroy(Coll.gameObject.collider2D);
				GA.API.Design.NewEvent("Score", Global_Controller.Level.Points, transform.position);
			}
	}

	public void LocalUpdate () 
	{

			// Eases x back toward -2 by Time.deltaTime per step.
			if(transform.position.x!=-2)
			{
				transform.position=new Vector3(Mathf.MoveTowards(transform.position.x,-2,Time.deltaTime),transform.position.y,transform.position.z);
			}


			
			rigidbody2D.velocity=new Vector2(0,rigidbody2D.velocity.y);
			animator.SetFloat ("Velocity",rigidbody2D.velocity.y);
			
			if(Slide>0)Slide-=Time.deltaTime*3;
			else Slide=0;
			
			
			if(Camera.main.ScreenToViewportPoint(Input.mousePosition).x>0.5f)
			{
				
				
				if(Input.GetMouseButtonDown(0))
				{
					// Post-decrement: a tap with Jump 2 leaves 1, the first jump with full
					// jumpForce, sound and maxJumpSpeed. A second tap leaves 0, with 2/3 force and
					// half the speed cap.
					if(Jump-->0)
					{
						if(Jump==1 && Global_Controller.SoundsOn && !sound.isPlaying) 
							{
								sound.Play();
							

							}
							stop=false;
							animator.SetBool("Fly",true);
							
					}
					
				}
				if(Input.GetMouseButton(0))
					if(!stop)
					{
					rigidbody2D.AddForce(new Vector2(0, Jump==1?jumpForce: jumpForce*2/3));
					// Velocity keeps the highest upward speed reached, which sets the landing
					// slide and the scroll speed.
					if(Velocity<rigidbody2D.velocity.y)
					{
						Velocity=rigidbody2D.velocity.y;
					}
				}
				float max=Jump==1?maxJumpSpeed:(maxJumpSpeed/2);
				if(rigidbody2D.velocity.y> max )
				{
					stop=true;
				}
			}
			else
			{
				if(Input.GetMouseButton(0))
				{
					rigidbody2D.velocity-=new Vector2(0,0.3f);
					if(Velocity>0)
						Velocity-=0.01f;

				}
				
			}
			
			if(Input.GetMouseButtonUp(0))
			{	
				stop=true;
				
			}
		


	}
	
	
}

/*
 * Keeps the fish children scrolling left with the level. On a random 1 to 2 second timer, it moves
 * one fish to a random x and fires an animation trigger on it.
 */
using UnityEngine;

public class Fish_Controller : MonoBehaviour {

	Transform[] Fishes;
	float AnimTimer;
	// Use this for initialization
	void Start () 
	{
		Level_Controller.Fish=this;
		Fishes=new Transform[transform.childCount];
		for(int i=0;i<transform.childCount;++i)
			Fishes[i]=transform.GetChild(i);
		AnimTimer=2;

	}
	
	// Update is called once per frame
	public void LocalUpdate (float speed) 
	{
		if(AnimTimer>0)AnimTimer-=Time.deltaTime;
		else 
		{
			int rand=Random.Range(0,Fishes.Length);
			Fishes[rand].position=new Vector3(	(Camera.main.orthographicSize*Camera.main.aspect)*Random.Range(0f,1f),
			                                          Fishes[rand].position.y,
			                                          0);
			// With 5 fish, indices 0 to 2 jump, index 3 gets no trigger, and index 4 animates only
			// on a 1 in 10 chance, choosing "Jump" when it is already in "Whale".
			if(rand<Fishes.Length-2)
			Fishes[rand].GetComponentInChildren<Animator>().SetTrigger ("Jump");
			else if(Random.Range(0,10)%10==0 && rand==Fishes.Length-1)
			{
				if(!Fishes[rand].GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName ("Whale")) //sprawdzamy czy nie jestesmy w stanie "Whale"
				Fishes[rand].GetComponentInChildren<Animator>().SetTrigger ("Whale");
				else Fishes[rand].GetComponentInChildren<Animator>().SetTrigger ("Jump");
			}
			AnimTimer=Random.Range(1f,2f);
		}

		// Every fish shifts by the same speed each call, whether or not the timer fired.
		for(int i=0;i<Fishes.Length;++i)
			Fishes[i].Translate(-speed,0,0);
		
	}
}

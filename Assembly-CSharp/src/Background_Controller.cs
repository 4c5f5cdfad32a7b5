/*
 * Scrolls parallax layers and clouds left by an amount that grows with the level speed, wrapping
 * each back to the right once it passes the left side.
 */
using UnityEngine;

public class Background_Controller : MonoBehaviour {

	public Transform Cloud_Container;
	public Transform[] Parallax;
	Transform[] Clouds;

	float ScreenWidth;
	// Use this for initialization
	void Start () 
	{
		Level_Controller.Background=this;
		Clouds=Cloud_Container.GetComponentsInChildren<Transform>();
		ScreenWidth=Camera.main.orthographicSize*Camera.main.aspect;
	}
	
	// Update is called once per frame
	public void LocalUpdate(float Speed) 
	{
		if(!Level_Controller.Paused)
		{
			for(int i=0;i<Parallax.Length;++i)
			{
				// Layer i moves (i*0.5+1)/60 plus Speed per call: layer 0 moves 1/60 + Speed,
				// layer 2 moves 2/60 + Speed.
				if(Parallax[i].localPosition.x<=-40.96f)
					Parallax[i].Translate (32.768f,0,0);
				else Parallax[i].Translate((-i*0.5f-1)/60-Speed,0,0);
			}
			// Starts at 1 because GetComponentsInChildren also returns the container's own
			// Transform at index 0.
			for(int i=1;i<Clouds.Length;++i)
			{
			if(Clouds[i].position.x<-ScreenWidth)
				Clouds[i].Translate (ScreenWidth*3,0,0);
			else Clouds[i].Translate (-0.04f-Speed,0,0);
			}
		}
	}
}

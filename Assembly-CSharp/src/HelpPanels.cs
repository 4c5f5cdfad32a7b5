/*
 * Places two help panels at the left and right screen edges and shows them for a time chosen by
 * Global_Controller.Panels. Settings 1 through 4 give 3, 5, 10 and 15 seconds. After the timer
 * runs out, both panels fade at one alpha unit per second.
 */
using UnityEngine;

public class HelpPanels : MonoBehaviour {
	
	Transform[] Panels;
	float Timer, Alpha;

	// Use this for initialization
	void Start () {
		Panels = new Transform[2];
		Panels[0] = transform.GetChild(0);
		Panels[1] = transform.GetChild(1);

		Panels[1].position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(0,0)).x, -1, -14);
		Panels[0].position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0)).x, -1, -14);
		Alpha = 1;
		// Setting 0 starts with zero alpha and no timer, so the panels never show. Any value
		// outside 0 to 4 leaves the timer at 0 and alpha at 1, so fading starts right away.
		switch((int)Global_Controller.Panels){
		case 0: 
				Timer = 0; 
				Alpha = 0; 
			break;
		case 1: 
				Timer = 3; 
			break;
		case 2:
			Timer = 5;
			break;
		case 3: 
			Timer = 10;
			break;
		case 4: 
			Timer = 15;
			break;
			
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (Timer > 0) {
			Timer -= Time.deltaTime;
		}
		else if (Timer != -1) {
			Alpha -= Time.deltaTime;
			for(int i=0;i<Panels.Length;i++)
			{
				Panels[i].renderer.material.color = new Color(1,1,1,Alpha);
			}
		}
		
	}
}

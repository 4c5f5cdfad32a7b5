/*
 * Moves the Iceberg objects with the level and spawns a new one beyond the right edge once the
 * distance travelled passes a random gap that widens with the score.
 */
using UnityEngine;
using System.Collections.Generic;

public class Iceberg_Controller : MonoBehaviour {

	public List<Iceberg> Icebergs;
	public GameObject[] Prefabs;
	float NextIcebergDistance;

	// Use this for initialization
	void Start () 
	{
		Level_Controller.Iceberg=this;
		NextIcebergDistance=0;
	}

	public void LocalUpdate(float Speed)
	{
			// The added 0.01 keeps icebergs moving and spawning while the player stands still.
			Speed+=0.01f;
			// Iterates backwards so RemoveAt on destroyed icebergs does not skip entries.
			for(int i=Icebergs.Count-1;i>=0;--i)
			{   
				if(Icebergs[i]!=null)	Icebergs[i].LocalUpdate(Speed);
				else Icebergs.RemoveAt(i);
			}
			NextIcebergDistance-=Speed;

		
		
		if(NextIcebergDistance<=0) //dodajemy
		{

			Icebergs.Add ((Instantiate(Prefabs[Random.Range(0,3)], 
			                           new Vector3(Camera.main.orthographicSize*Camera.main.aspect+7,
			                                       Random.Range (-4.9f,-4.6f)),Quaternion.identity) as GameObject).GetComponent<Iceberg>());
			// The gap is 9 to 12 times min(0.8 + Points/40, 1.2). At 0 points a 9 becomes 7.2, and
			// from 16 points on the factor stays at 1.2.
			NextIcebergDistance=(Random.Range(0,4)+9)*Mathf.Min(0.8f+Global_Controller.Level.Points/40,1.2f);
		}
		
	
		
	}
}

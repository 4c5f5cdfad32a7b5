/*
 * Fills an achievement tile from the shared Achievements._Achievements record at index ID. It sets
 * the description, a progress bar drawn through a shader cutoff and a "progress/max" label, and
 * greys out hidden achievements that have no progress.
 */
using UnityEngine;

public class AchievementIcon : MonoBehaviour {

	public int ID=0;
	public Vector2[] UVs;
	void Start () 
	{
		SetVariables();
	}

	public void SetVariables()
	{
		transform.GetChild(0).GetComponent<TextMesh>().text=Achievements._Achievements[ID].Description;
		// The cutoff is the unfilled fraction: Progress 3 of MaxProgress 10 gives 1 - 0.3 = 0.7.
		transform.GetChild(1).renderer.material.SetFloat("_Cutoff",1-Achievements._Achievements[ID].Progress/Achievements._Achievements[ID].MaxProgress);
		transform.GetChild(1).GetChild(0).GetComponent<TextMesh>().text=Achievements._Achievements[ID].Progress.ToString()+"/"+Achievements._Achievements[ID].MaxProgress.ToString();
		if(Achievements._Achievements[ID].Hidden && Achievements._Achievements[ID].Progress<1)
			renderer.material.color=new Color(0.3f,0.3f,0.3f);

	}
	// Update is called once per frame
	void Update () 
	{

	}
}

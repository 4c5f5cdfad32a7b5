/*
 * Declares the per-achievement record and a component whose static array other scripts read by
 * integer index, such as AchievementIcon with _Achievements[ID], plus static progress and sync
 * entry points.
 */
using UnityEngine;
using System;
public class LocalAchievement
{
	public string ID;
	public string Title;
	public string Description;
	public bool Hidden;
	public int IncrementID;
	public int Collected;
	public float Progress;
	public float MaxProgress;
	public float IconID;
}

public class Achievements : MonoBehaviour {
	
	public static LocalAchievement[] _Achievements;
	
	public static void IncrementAchievement(int ID,float n)
	{
	}
	
	public static void SocialSync()
	{
		
	
	}
	
	
}

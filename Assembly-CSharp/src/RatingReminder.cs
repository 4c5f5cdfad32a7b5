/*
 * Opens the game's store page when a message box is answered Ok; any other answer does nothing.
 */
using UnityEngine;

public static class RatingReminder {

	public static void Rate(Reign.MessageBoxResult result)
	{
		if(result==Reign.MessageBoxResult.Ok)
			Application.OpenURL("https://play.google.com/store/apps/details?id=pl.rennonix.icyjump");
	}
}

// Stand-in for the GameAnalytics plug-in: a design event is printed.
public static class GA
{
	public static GA_API API = new GA_API();
}

public class GA_API
{
	public GA_Design Design = new GA_Design();
}

public class GA_Design
{
	public void NewEvent(string eventName, float? eventValue, UnityEngine.Vector3 trackPosition)
	{
		System.Console.WriteLine("analytics: " + eventName + " " + eventValue);
	}
}

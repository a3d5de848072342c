// Stand-in for the Flurry analytics plug-in: each event and the session's end are printed.
using System;

public class FlurryAgent
{
    public static readonly FlurryAgent Instance = new FlurryAgent();

    public void logEvent(string eventName)
    {
        Console.WriteLine("Analytics event: " + eventName);
    }

    public void onEndSession()
    {
        Console.WriteLine("Analytics session ended");
    }
}

// Stand-in for the Flurry analytics agent: prints each call; nothing is sent.
using UnityEngine;

public class FlurryAgent
{
	public static FlurryAgent Instance = new FlurryAgent();
	public void setReportLocation(bool report) => Debug.Log("Flurry: report location " + report);
	public void onStartSession(string apiKey) => Debug.Log("Flurry: start session");
	public void logEvent(string eventName) => Debug.Log("Flurry: " + eventName);
	public void onEndSession() => Debug.Log("Flurry: end session");
}

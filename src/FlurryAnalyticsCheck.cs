/*
 * Wraps Flurry analytics calls so they run only on Android and iOS players. StartFlurry turns off
 * location reporting, opens a session and logs the given event name. EndSessionFlurry closes the
 * session. On other platforms both methods return without doing anything.
 */
using UnityEngine;

public class FlurryAnalyticsCheck : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void StartFlurry(string EventsName)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            FlurryAgent.Instance.setReportLocation(false);
            FlurryAgent.Instance.onStartSession("YOUR_FLURRY_API_KEY"); // Open Flurry session.
            FlurryAgent.Instance.logEvent(EventsName);
        }
    }

    public static void EndSessionFlurry()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            FlurryAgent.Instance.onEndSession(); // Close Flurry session.
        }
    }
}

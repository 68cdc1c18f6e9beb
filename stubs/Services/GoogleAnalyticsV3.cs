// Stand-in for the analytics service's client: nothing is sent, each screen is printed.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Host.Print("analytics: " + title);
    }
}

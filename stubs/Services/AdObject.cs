// Stand-in for the ad service, on the object named "AdObject": no ad is fetched, one is reported
// shown.
using UnityEngine;

public class AdObject : MonoBehaviour
{
    void ShowAd(bool show)
    {
        Host.Print("ad: shown");
    }
}

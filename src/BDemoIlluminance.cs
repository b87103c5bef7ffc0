/*
 * Each frame moves the fog start toward -100 in steps of 0.1, and only after that moves the fog
 * end down toward 20, closing the fog in.
 */
using UnityEngine;

public class BDemoIlluminance : MonoBehaviour 
{
    void Update()
    {
        if (RenderSettings.fogStartDistance > -100)
        {
            RenderSettings.fogStartDistance -= 0.1f;
        }
        else if ((RenderSettings.fogEndDistance > 20))
        {
            RenderSettings.fogEndDistance -= 0.1f;
        }
    }
}

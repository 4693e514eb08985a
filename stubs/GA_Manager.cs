// Stand-in for the analytics service: each design event is logged.
using UnityEngine;

public static class GA_Manager
{
    public static void LogDesignEvent(string eventName)
    {
        Debug.Log("Analytics: " + eventName);
    }
}

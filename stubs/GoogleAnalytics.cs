// Stand-in for the Google Analytics plug-in (nothing is sent): LogScreen prints the screen name logged.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(AppViewHitBuilder builder) => Console.WriteLine("Analytics: " + builder.screenName);
}

public class AppViewHitBuilder
{
    internal string screenName;

    public AppViewHitBuilder SetScreenName(string screenName)
    {
        this.screenName = screenName;
        return this;
    }
}

// Stand-in for the Twitter and Facebook sign-in and sharing plug-ins (nothing is sent): sign-in succeeds, a post or share prints what it carries.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TwitterAndroid
{
    static bool loggedIn;

    public static bool isLoggedIn() => loggedIn;

    public static void showLoginDialog()
    {
        loggedIn = true;
        Console.WriteLine("Twitter: signed in");
    }

    public static void postStatusUpdate(string status) => Console.WriteLine("Twitter: posted " + status);
}

public static class FacebookAndroid
{
    static bool session;

    public static bool isSessionValid() => session;

    // A real login answers later: the session opens on the next frame.
    public static void loginWithReadPermissions(string[] permissions)
    {
        Console.WriteLine("Facebook: login asked for " + string.Join(",", permissions));
        Engine.Later(() =>
        {
            session = true;
            FacebookManager.OpenSession();
        });
    }

    public static void showFacebookShareDialog(Dictionary<string, object> parameters) =>
        Console.WriteLine("Facebook: shared " + string.Join("; ", parameters.Select(p => p.Key + "=" + p.Value)));
}

public static class FacebookManager
{
    public static event Action sessionOpenedEvent;

    internal static void OpenSession() => sessionOpenedEvent?.Invoke();
}

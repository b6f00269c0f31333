// Stand-in for the Chartboost ad plug-in (no video is shown): a rewarded video is always there and plays to its end at once.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static bool hasRewardedVideo(CBLocation location) => true;

        public static void showRewardedVideo(CBLocation location)
        {
            Console.WriteLine("Chartboost: rewarded video played to its end");
            didCompleteRewardedVideo?.Invoke(location, 1);
        }
    }
}

// A plain stand-in for the Unity Ads service (UnityEngine.Advertisements). It shows no ad: a
// placement is always ready, and Show reports a finished ad at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}

// The scripts import UnityEngine.SocialPlatforms but use none of it.
namespace UnityEngine.SocialPlatforms { }

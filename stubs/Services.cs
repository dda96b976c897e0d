// Stand-ins for the services that the game talks to and that can't be had here: the rewarded-video
// ads (UnityEngine.Advertisements), the AdMob banner and interstitial (GoogleMobileAds.Api), the
// Play Games sign-in and leaderboards (GooglePlayGames), and the Play services types that only the
// declarations at the end of CsManager.cs name (Com.Google.Android.Gms.Common.Api, left empty).
// Each prints what it is asked, so that a run shows it.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>Always has a video ready, and the viewer watches each one to the end.</summary>
    public static class Advertisement
    {
        public static bool IsReady()
        {
            return true;
        }

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show()
        {
            Console.WriteLine("UnityAds: video shown");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("UnityAds: " + placementId + " shown to the end");
            options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("AdMob: banner " + adUnitId + " loaded");
        }

        public void Show()
        {
            Console.WriteLine("AdMob: banner shown at " + position);
        }
    }

    /// <summary>Show shows the ad and, once the viewer closes it, raises AdClosed.</summary>
    public class InterstitialAd
    {
        readonly string adUnitId;

        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("AdMob: interstitial " + adUnitId + " requested");
        }

        public void Show()
        {
            Console.WriteLine("AdMob: interstitial shown and closed");
            AdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace GooglePlayGames
{
    /// <summary>Always signs in, at the end of the frame that the sign-in was asked in, and takes
    /// scores only once signed in.</summary>
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        bool signedIn;

        public static void Activate()
        {
            Console.WriteLine("PlayGames: activated");
            Social.Active = new PlayGamesPlatform();
        }

        public ILocalUser localUser
        {
            get { return this; }
        }

        public void Authenticate(Action<bool> callback)
        {
            Engine.endOfFrame.Add(() =>
            {
                signedIn = true;
                Console.WriteLine("PlayGames: signed in");
                callback(true);
            });
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("PlayGames: ReportScore " + board + " " + score + (signedIn ? "" : " refused: not signed in"));
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("PlayGames: leaderboards shown");
        }

        public void SignOut()
        {
            signedIn = false;
            Console.WriteLine("PlayGames: signed out");
        }
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public interface PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

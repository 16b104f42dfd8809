// Stand-in for the ad network's SDK (AudienceNetwork), not the SDK itself: ads are placed into it by
// placement id, in place of the network's servers, and a native ad serves the one placed under its
// id or fails with no fill.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AudienceNetwork
{
    public delegate void FBNativeAdBridgeCallback();

    public class NativeAd : IDisposable
    {
        static readonly Dictionary<string, (string title, string callToAction, string coverImageURL, string iconImageURL)> placed =
            new Dictionary<string, (string, string, string, string)>();

        readonly string placementId;
        bool disposed;

        public FBNativeAdBridgeCallback NativeAdDidLoad;
        public Action<string> NativeAdDidFailWithError;
        public FBNativeAdBridgeCallback NativeAdWillLogImpression;
        public FBNativeAdBridgeCallback NativeAdDidClick;

        public string Title { get; private set; }
        public string CallToAction { get; private set; }
        public string CoverImageURL { get; private set; }
        public string IconImageURL { get; private set; }
        public Sprite CoverImage { get; private set; }
        public Sprite IconImage { get; private set; }

        public NativeAd(string placementId)
        {
            this.placementId = placementId;
        }

        /// <summary>Places an ad under a placement id: every later load for that id serves it.</summary>
        public static void Place(string placementId, string title, string callToAction, string coverImageURL, string iconImageURL)
        {
            placed[placementId] = (title, callToAction, coverImageURL, iconImageURL);
        }

        /// <summary>An ad tests false once disposed, or when null.</summary>
        public static implicit operator bool(NativeAd ad) => ad is not null && !ad.disposed;

        /// <summary>Nothing is tracked on a screen here: impressions come through ExternalLogImpression.</summary>
        public void RegisterGameObjectForImpression(GameObject gameObject, Button[] clickableButtons, Camera camera)
        {
        }

        public void LoadAd()
        {
            if (disposed)
                return;
            if (placed.TryGetValue(placementId, out var ad))
            {
                (Title, CallToAction, CoverImageURL, IconImageURL) = ad;
                NativeAdDidLoad?.Invoke();
            }
            else
                NativeAdDidFailWithError?.Invoke("No fill for placement " + placementId);
        }

        /// <summary>Gives the sprite for the address a frame later.</summary>
        public IEnumerator LoadCoverImage(string url)
        {
            yield return null;
            if (!disposed)
                CoverImage = new Sprite { name = url };
        }

        /// <summary>Gives the sprite for the address a frame later.</summary>
        public IEnumerator LoadIconImage(string url)
        {
            yield return null;
            if (!disposed)
                IconImage = new Sprite { name = url };
        }

        public void ExternalLogImpression()
        {
            if (!disposed)
                NativeAdWillLogImpression?.Invoke();
        }

        public void Dispose()
        {
            disposed = true;
        }
    }
}

// Stand-in for Google Mobile Ads: no ad network here; an ad loads at once, and the device's
// screen is the banners' shown flags and the interstitial that is showing until the user closes it.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest { public class Builder { public AdRequest Build() { return new AdRequest(); } } }
    public enum AdPosition { TopLeft, TopRight }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50), MediumRectangle = new AdSize(300, 250);
        public int Width, Height;
        public AdSize(int width, int height) { Width = width; Height = height; }
    }

    public class BannerView
    {
        public static List<BannerView> all = new List<BannerView>();
        public bool loaded, shown;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { all.Add(this); }
        public void LoadAd(AdRequest request) { loaded = true; }
        public void Show() { shown = true; }
        public void Hide() { shown = false; }
    }

    public class InterstitialAd
    {
        public static InterstitialAd showing;
        bool m_Loaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { m_Loaded = true; }
        public bool IsLoaded() { return m_Loaded; }
        public void Show() { showing = this; }
        public void Destroy() { m_Loaded = false; }

        // The user closes the interstitial.
        public void Close()
        {
            showing = null;
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}

/*
 * Wraps Google Mobile Ads for the game through a singleton that is found in the scene or created
 * on first use. After Initialize it holds one top banner, two popup banners at the top corners and
 * one interstitial. Banners are loaded hidden and toggled by show and hide methods that record
 * their visibility in flags the getters return. The interstitial is shown after an optional delay,
 * gated by its load state, an app-review flag and stage progress. Each close requests a new one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using GoogleMobileAds.Api;

public class MgrAdmob : MonoBehaviour
{
    bool bannerTopActive;
    BannerView bannerTopView;
    bool isCloseInterstitial;
    InterstitialAd interstitialView;
    bool bannerLeftActive;
    BannerView bannerLeftView;
    bool bannerRightActive;
    BannerView bannerRightView;

    public bool absoluteShow = false;
    bool m_isInterstitialActive;
    
    // ADD CLEAR GAME
    int addGameClearCount = 0;

    private static MgrAdmob s_Instance = null;
    /// <summary>
    /// Lookup order is the cached instance, then any MgrAdmob in the scene, then a new GameObject
    /// with one added, so the getter returns a component in every case.
    /// </summary>
    public static MgrAdmob instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(MgrAdmob)) as MgrAdmob;
            }
            if (s_Instance == null)
            {
                var go = new GameObject("MgrAdmob");
                s_Instance = go.AddComponent(typeof(MgrAdmob)) as MgrAdmob;
            }

            return s_Instance;
        }
    }

    void Start()
    {
        // Keeps the manager and its ad views across scene loads.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Must run before any show, hide or showInterstitial call, since the view fields are only
    /// assigned in these request methods.
    /// </summary>
    public void Initialize()
    {
        requestBanner();
        requestBannerPopup();
        requestInterstitial();
    }


    #region BannerTop
    public void showBannerTop()
    {
        bannerTopView.Show();
        bannerTopActive = true;
    }

    public void hideBannerTop()
    {
        bannerTopView.Hide();
        bannerTopActive = false;
    }
    #endregion

    #region BannerLeft/Right
    public void showBannerLeft()
    {
        bannerLeftView.Show();
        bannerLeftActive = true;

    }

    public void hideBannerLeft()
    {
        bannerLeftView.Hide();
        bannerLeftActive = false;
    }

    public void showBannerRight()
    {
        bannerRightView.Show();
        bannerRightActive = true;

    }

    public void hideBannerRight()
    {
        bannerRightView.Hide();
        bannerRightActive = false;
    }
    #endregion

    #region Getter

    public bool isBannerTopActive()
    {
        return bannerTopActive;
    }

    public bool isBannerRightActive()
    {
        return bannerRightActive;
    }

    public bool isInterstitialActive()
    {
        return m_isInterstitialActive;
    }

    #endregion

    #region Interstitial

    /// <summary>
    /// Runs as a coroutine, so the component must be active for the show to happen.
    /// </summary>
    public void showInterstitial(float delay = 0, bool forceView = false)
    {
        StartCoroutine(delayShowInterstitial(delay, forceView));
    }

    IEnumerator delayShowInterstitial(float delay, bool forceView)
    {
        Debug.Log(">>>> Call Show Interstitial");
        yield return new WaitForSeconds(delay);

        // Nothing happens, and the clear counter is not touched, unless an interstitial has loaded
        // and UserData reports app review.
        if (interstitialView.IsLoaded() && UserData.instance.hasAppReview())
        {
            // A forced call shows at once and leaves addGameClearCount alone.
            if (forceView)
            {
                Debug.Log(">>>> Show Interstitial >> Force");
                interstitialView.Show();
                m_isInterstitialActive = true;
                interstitialView.OnAdClosed += OnAdClosed;
            }    
            else
            {
                // Non-forced calls count toward a frequency cap. Past stage index 9 and below 50,
                // every third call shows; from 50 on, every call shows; at 9 or below nothing
                // shows, but the counter keeps growing. At index 20, calls count 1, 2, 3, and the
                // third shows and resets the count to 0.
                addGameClearCount ++;
                Debug.Log(">>>> Check Clear Count : " + addGameClearCount + " LastClearIndex : " + UserData.instance.getLastClearStageIndex());

                if( UserData.instance.getLastClearStageIndex() > 9 )
                {
                    if( (addGameClearCount >= 3 && UserData.instance.getLastClearStageIndex() < 50) || UserData.instance.getLastClearStageIndex() >= 50 )
                    {
                        Debug.Log(">>>> Show Interstitial // " + addGameClearCount);

                        addGameClearCount = 0;
                        interstitialView.Show();
                        absoluteShow = false;
                        m_isInterstitialActive = true;
                        interstitialView.OnAdClosed += OnAdClosed;
                    }
                }
            }
        }
    }

    void OnAdClosed(object sender, System.EventArgs e)
    {
        // Clears the flag that isInterstitialActive reports.
        m_isInterstitialActive = false;

        print(string.Format("AdMob.AdClosed - OK. sender: {0}, eventArgs: {1}", sender, e));
    }

    void OnAdOpened(object sender, System.EventArgs e)
    {
        m_isInterstitialActive = true;

        print(string.Format("AdMob.AdOpened - OK. sender: {0}, eventArgs: {1}", sender, e));
    }
    #endregion

    #region Request AD
    void requestBanner()
    {
        string AD_UNIT_ID = ADMOB.ANDROID_BANNER;

        bannerTopView = new BannerView(AD_UNIT_ID, AdSize.Banner, AdPosition.TopLeft);
        AdRequest request = new AdRequest.Builder().Build();
        bannerTopView.LoadAd(request);

        // Each banner is hidden right after its load request, so it stays off screen until a show
        // method runs.
        hideBannerTop();
    }

    void requestBannerPopup()
    {
        string AD_UNIT_ID = ADMOB.ANDROID_MIDDLE;

        // The popup size takes the medium rectangle's width with a fixed height of 320.
        AdSize adsize = new AdSize(AdSize.MediumRectangle.Width, 320);

        Debug.Log("##### ADMOB : bannerPopup size: " + adsize.Width + ", " + adsize.Height);

        // leftview
        bannerLeftView = new BannerView(AD_UNIT_ID, adsize, AdPosition.TopLeft);
        AdRequest request2 = new AdRequest.Builder().Build();
        bannerLeftView.LoadAd(request2);
        hideBannerLeft();

        // rightview
        bannerRightView = new BannerView(AD_UNIT_ID, adsize, AdPosition.TopRight);
        AdRequest request1 = new AdRequest.Builder().Build();
        bannerRightView.LoadAd(request1);
        hideBannerRight();

    }


    void requestInterstitial()
    {
        string AD_UNIT_ID = ADMOB.ANDROID_FRONT;

        // The old interstitial is destroyed only once a close has been seen; on the first request
        // the field is still null.
        if (interstitialView != null && isCloseInterstitial)
        {
            interstitialView.Destroy();
        }
        interstitialView = new InterstitialAd(AD_UNIT_ID);
        AdRequest request = new AdRequest.Builder().Build();
        // Registering handleAdClosed on each new instance keeps the cycle going: every close
        // requests a fresh ad.
        interstitialView.OnAdClosed += handleAdClosed;
        interstitialView.LoadAd(request);
    }

    void handleAdClosed(object sender, System.EventArgs e)
    {
        isCloseInterstitial = true;
        requestInterstitial();
    }
    #endregion

    int CalculateBannerHeight()
    {
        // Thresholds scale by the rounded density factor dpi/160. At 480 dpi the factor is 3, so a
        // screen 1920 pixels high (at most 2160) gets 150. If Screen.dpi is below 80 the factor
        // rounds to 0 and the method returns 0.
        if (Screen.height <= 400 * Mathf.RoundToInt(Screen.dpi / 160f)) // 320x50 Banner
        {
            return 32 * Mathf.RoundToInt(Screen.dpi / 160f);
        }
        else if (Screen.height <= 720 * Mathf.RoundToInt(Screen.dpi / 160f)) // 468x60 Banner
        {
            return 50 * Mathf.RoundToInt(Screen.dpi / 160f);
        }
        else // 728x90 Banner
        {
            return 90 * Mathf.RoundToInt(Screen.dpi / 160f);
        }
    }

}

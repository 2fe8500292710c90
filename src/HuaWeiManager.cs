using UnityEngine;
using System;

/// <summary>
/// Bridge to the Android ad SDK; every call is skipped on other platforms, where jc stays unset.
/// </summary>
public class HuaWeiManager : MonoSingleton<HuaWeiManager>
{
    AndroidJavaClass jc;
    /// <summary>
    /// Only the latest reward callback is kept; a new request replaces it.
    /// </summary>
    Action rewardcallback = null;

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            jc = new AndroidJavaClass("cn.norbetix.adsdk.AdMgr");
        }
    }
    /// <summary>
    /// Shows the reward ad.
    /// </summary>
    public void ShowRewardAd(Action ac)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Stored before the ad call, so an onReward message arriving while the ad runs finds
            // it.
            rewardcallback = ac;
            jc.CallStatic("showRewardAd");
        }
    }
    /// <summary>
    /// Shows the banner ad.
    /// </summary>
    public void ShowBanner()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            jc.CallStatic("showBannerAd");
        }
    }
    /// <summary>
    /// Shows the native ad.
    /// </summary>
    public void ShowNative()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            jc.CallStatic("showNativeAd");
        }
    }
    /// <summary>
    /// Hides the native ad.
    /// </summary>
    public void HideNative()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            jc.CallStatic("hideNativeAd");
        }
    }
    /// <summary>
    /// Hides the banner ad.
    /// </summary>
    public void HideBanner()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            jc.CallStatic("hideBannerAd");
        }
    }
    /// <summary>
    /// Shows the interstitial ad.
    /// </summary>
    public void ShowInterstitial()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            jc.CallStatic("showInterstitialAd");
        }
    }
    /// <summary>
    /// Bannr the ad loaded callback.
    /// </summary>
    /// <param name="str">String.</param>
    public void onAdLoaded_banner_callback(string str)
    {
        Debug.Log("HuaWeiManager.onAdLoaded_banner_callback");
    }
    /// <summary>
    /// bannr the ad failed callback.
    /// </summary>
    /// <param name="errcode">Errcode.</param>
    public void onAdFailed_banner_callback(string errcode)
    {
        Debug.Log(errcode);
    }
    /// <summary>
    /// Plase drive from this callfunc to handle your callback.
    /// NOTE : USE onMessage not OnMessage !!! Coz Unity wont send msg to OnMessage
    /// </summary>
    /// <param name="msg">Message.</param>
    public void onMessage(string msg)
    {
        if (msg == "onReward")
        {
            if (rewardcallback != null)
            {
                // A null callback is allowed; the reward then has no effect here.
                rewardcallback();
            }
        }
    }
}

/// <summary>
/// Lazy plain-object singleton that forwards each call to HuaWeiManager.Instance.
/// </summary>
public class HwAds
{
    private static HwAds _instance;
    public static HwAds Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HwAds();
            }
            return _instance;
        }
    }

    public void ShowNative()
    {
        HuaWeiManager.Instance.ShowNative();
    }

    public void HideNative()
    {
        HuaWeiManager.Instance.HideNative();
    }

    public void ShowBanner()
    {
        HuaWeiManager.Instance.ShowBanner();
    }

    public void HideBanner()
    {
        HuaWeiManager.Instance.HideBanner();
    }

    public void ShowChaping()
    {
        HuaWeiManager.Instance.ShowInterstitial();
    }

    public void ShowReward(Action ac)
    {
        HuaWeiManager.Instance.ShowRewardAd(ac);
    }
}

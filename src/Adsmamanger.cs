/*
 * Keeps one interstitial and one rewarded ad unit loaded, and replaces each with a freshly loaded
 * unit whenever it closes. Start publishes the component as the static instance, then requests
 * both units; a reward event grants cash through canvasmanager.
 */
using UnityEngine;

public class Adsmamanger : MonoBehaviour
{
    public static Adsmamanger instance;
    public string BannerId;
     public string InterId;
     public string RewardedInterId;
      public string RewardedId;
     public string UnityId;
    private AdUnit interstitial;
    private AdUnit rewarded;
   
    void Start()
    {
        instance = this;
        RequestInterstitial();
        RequestRewarded();
    }
    public void RequestRewardedInter()
    {
    }

    void HandleAdDidDismiss(object sender, System.EventArgs args)
    {
        RequestRewardedInter();

    }
    private void RequestBanner()
    {
    }
    private void RequestInterstitial()
    {
        // A new unit is built on every request, so each close handler belongs to a fresh object
        // rather than the dismissed one.
        interstitial = new AdUnit { id = InterId };
        interstitial.Closed += HandleOnAdClosed;
        interstitial.Load();
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        RequestInterstitial();

    }
    public void ShowAd()
    {
        // If loading has not finished, the call does nothing and nothing is queued.
        if (interstitial.loaded)
        {
            interstitial.Show();
        }
    }

    public void RequestRewarded()
    {
        rewarded = new AdUnit { id = RewardedId };
        rewarded.Closed += HandleRewardedAdClosed;
        rewarded.Rewarded += (sender, args) => canvasmanager.Instance.AddCash();
        rewarded.Load();
    }
    public void HandleRewardedAdClosed(object sender, System.EventArgs args)
    {
        RequestRewarded();
    }
    public void ShowRewarded()
    {
        if (rewarded.loaded)
        {
            rewarded.Show();
        }
    }

    private void Update()
    {

    }
}

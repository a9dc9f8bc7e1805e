using UnityEngine;

/// <summary>
/// Set in Start, not Awake, so another script's Awake still reads instance as null.
/// </summary>
public class Adsmamanger : MonoBehaviour
{
    public static Adsmamanger instance;
    public string BannerId;
     public string InterId;
     public string RewardedInterId;
      public string RewardedId;
     public string UnityId;
   
    void Start()
    {
        instance = this;
    }
    public void RequestRewardedInter()
    {
    }

    /// <summary>
    /// Close handlers request a new ad of the same kind, keeping one ready.
    /// </summary>
    void HandleAdDidDismiss(object sender, System.EventArgs args)
    {
        RequestRewardedInter();

    }
    private void RequestBanner()
    {
    }
    private void RequestInterstitial()
    {
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        RequestInterstitial();

    }
    public void ShowAd()
    {
    }

    public void RequestRewarded()
    {
        
    }
    public void HandleRewardedAdClosed(object sender, System.EventArgs args)
    {
        RequestRewarded();
    }
    public void ShowRewarded()
    {

    }

    private void Update()
    {

    }
}

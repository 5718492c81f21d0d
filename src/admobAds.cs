/*
 * Loads and shows AdMob ads and passes the rewarded-video outcome to the GameManager on the same
 * GameObject. Start loads an interstitial and a rewarded video. Pause toggles the time scale and
 * shows the interstitial if one is loaded; closing that interstitial destroys it and loads a new
 * one. Revive shows the rewarded video: its reward handler revives the player, and its close
 * handler ends the game unless a reward arrived first.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class admobAds : MonoBehaviour {

    GameManager gameManager;

    private static admobAds instance;

    public string AndroidInterstitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public string IOSInterstitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

    private bool rewardBasedEventHandlersSet;
    private bool rewarded;
    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo;
    AdRequest request;

    public event EventHandler<EventArgs> OnAdRewarded;


    void Awake()
    {
        // Instance is only assigned in Start, so this check only catches copies whose Awake runs
        // after the first copy's Start.
        if(instance != null)
        {
            Destroy(this.gameObject);
        }
    }

    // Use this for initialization
    void Start () {
        gameManager = GetComponent<GameManager>();
        instance = this;
        RequestInterstitial();
        RequestRewardBasedVideo();
	}

    void OnEnable()
    {
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Handlers are attached here and removed in OnDisable, so the shared video instance does
        // not call into a disabled component.
        this.rewardBasedVideo.OnAdRewarded += HandleOnAdRewarded;
        this.rewardBasedVideo.OnAdClosed += HandleOnAdClosed;
    }


    void OnDisable()
    {
        this.rewardBasedVideo.OnAdRewarded -= HandleOnAdRewarded;
        this.rewardBasedVideo.OnAdClosed -= HandleOnAdClosed;
    }

    private void RequestInterstitial()
    {
        string adUnitId = AndroidInterstitialID;

        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdClosed += HandleEventHandler;

        request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    private void HandleEventHandler(object sender, EventArgs e)
    {
        // The closed ad is destroyed before a replacement is created, so the next Pause has a
        // fresh interstitial to show.
        interstitial.Destroy();
        RequestInterstitial();
    }
    public void Pause()
    {
        // A scale below 1 counts as paused, so each call flips between 1 and 0, and the
        // interstitial is shown on both transitions.
        if (Time.timeScale < 1)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;

        }


      

        if (interstitial.IsLoaded())
        {
            interstitial.Show();

        }
    }

    private void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
      
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);


    }

    public bool isRewardVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            return true;

        }
        else
        {
            return false;
        }
    }

    public void Revive ()
    {
        
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();

        }
    }

    public void HandleOnAdRewarded(object sender, Reward args)
    {
        // Marks the pending close as rewarded, and HandleOnAdClosed clears the flag after checking
        // it.
        rewarded = true;
        gameManager.revive();
    }
    /// <summary>
    /// Closing the video ends the game unless a reward was granted first.
    /// </summary>
    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        if (!rewarded)
        {
            gameManager.gameOver();
        }
        rewarded = false;
    }
}

/*
 * Wraps Unity Ads for the game: the first instance persists across scenes, initialises the ads
 * service, and shows default or rewarded ads. When a rewarded ad finishes, it adds 50 coins in
 * PlayerPrefs. It also drives a privacy dialog: Awake hides the dialog once the PrivacyDialog key
 * holds 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ad : MonoBehaviour {
    /// <summary>
    /// Set by the first Awake only; later copies leave it unchanged.
    /// </summary>
    public static ad ad_instance;
    public string UnityAd_ID;
    public GameObject PrivacyPolicy;
    private const string placement = "rewardedVideo";

    private void Awake()
    {
        if (!ad_instance)
        {
            ad_instance = this;
        }

        // The dialog keeps appearing until Accept_PrivacyPolicy stores 1.
        if (PlayerPrefs.GetInt("PrivacyDialog", 0) == 1)
        {
            PrivacyPolicy.SetActive(false);
        }
        else
        {
            PrivacyPolicy.SetActive(true);
        }
        
        // Only the first ad object is kept through scene loads and initialises ads. A copy from a
        // reloaded scene stays with that scene, whose menu shows the copy's privacy dialog.
        if (ad_instance == this) {
            DontDestroyOnLoad(this.gameObject);
        }
    }
    void Start()
    {
        if (ad_instance == this) {
            Advertisement.Initialize(UnityAd_ID, true);
        }
    }

    /// <summary>
    /// Shows an ad without a result callback, so finishing it adds no coins; if no ad is ready, a
    /// failure is logged through HandleShowResult.
    /// </summary>
    public void showDefaultAd()
    {
        if (!Advertisement.IsReady()) {
            HandleShowResult(ShowResult.Failed);
            return;
        }

        Advertisement.Show();
    }

    public void showRewardedAd()
    {
        if (!Advertisement.IsReady(placement)) {
            HandleShowResult(ShowResult.Failed);
            return;
        }

        // Define a callback method to handle the results of the ad.
        ShowOptions options = new ShowOptions {resultCallback = HandleShowResult};

        Advertisement.Show(placement, options);
    }
    /// <summary>
    /// A finished rewarded ad adds 50 to the stored Coins, so 120 becomes 170; skipped or failed
    /// results only log.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Rewarded Ad Success");
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + 50);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Makes the same readiness check on the rewarded placement that showRewardedAd makes.
    /// </summary>
    public bool Advertisment_Available()
    {
        if (!Advertisement.IsReady(placement))
        {
            return false;
        }

        return true;
    }

    public void Accept_PrivacyPolicy()
    {
        PlayerPrefs.SetInt("PrivacyDialog", 1);
        PrivacyPolicy.SetActive(false);
    }
    public void Link_PrivacyPolicy()
    {
        Application.OpenURL("https://studio.example/privacy-policy");
    }
    /// <summary>
    /// Hides the dialog without saving, so the next Awake shows it again.
    /// </summary>
    public void Deny_PrivacyPolicy()
    {
        PrivacyPolicy.SetActive(false);
    }
}

using System.Diagnostics;
using CodeStage.AntiCheat.ObscuredTypes;
using SmartLocalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;

public class AdsManager : MonoBehaviour
{
        
    public  UnityEvent AdFinishedEvent;
    public  UnityEvent AdSkippedEvent;
    private string AdGameIdIOS = "YOUR_IOS_GAME_ID";
    private string AdGameIdAndoid = "YOUR_ANDROID_GAME_ID";

    private string nameZoneAds = "video";
    private string nameZoneAdsRewarded = "rewardedVideo";

    
    public int finishedCounter;
    public int skippedCounter;
    public  bool unityReady;
    public static AdsManager instance;

    void OnDisable() {
        Messenger<string>.RemoveListener("adsAction", ActionManager);
    }

    void OnEnable() {
        Messenger<string>.AddListener("adsAction", ActionManager);
    }

    public void ShowRewardAds()
    {
        Advertisement.Show(nameZoneAdsRewarded, new ShowOptions {resultCallback = result => { Debug.Log(result.ToString());
            if (result != ShowResult.Finished) return;

        ChampionsLevelController.instance.AdsBonusGeted();
        GoogleAnalyticsV3.instance.LogEvent("champion", "adsReward", string.Empty, 1);
        }});


    }
    public void ActionManager(string action)
    {
        switch (action)
        {
            case "show int":
                if (Advertisement.IsReady() &&
                    !ObscuredPrefs.GetBool("noAds", false))
                {
                    Advertisement.Show(nameZoneAds, new ShowOptions { resultCallback = result => { Debug.Log(result.ToString()); } });
                }
                break;
            case "load":
                break;
            
            case "ticket":
                if (Advertisement.IsReady())
                {
                    Advertisement.Show(nameZoneAdsRewarded, new ShowOptions { resultCallback = result => { Debug.Log(result.ToString());
                        if (result != ShowResult.Finished) return;
                    var t = ObscuredPrefs.GetInt("ticket");
           
                    t = t + 2;
                    ObscuredPrefs.SetInt("ticket", t);
                    ObscuredPrefs.Save();
                    FindObjectOfType<menuGUI>().ticket = t;
                    GoogleAnalyticsV3.instance.LogEvent("roulete", "spin", "buyTicket", 1);
                    } });
                }
           
                break;
            case "open3":
                if (Advertisement.IsReady())
                {
                    Advertisement.Show(nameZoneAdsRewarded, new ShowOptions { resultCallback = result => { Debug.Log(result.ToString());
                        if (result != ShowResult.Finished) return;
                    ObscuredPrefs.SetBool("map3Open", true);
                    ObscuredPrefs.Save();
                    FindObjectOfType<CloseLevelManager>().map3Close.SetActive(false);
                    } });
                }
                break;
            
            case "open2":
                if (Advertisement.IsReady())
                {
                    Advertisement.Show(nameZoneAdsRewarded, new ShowOptions { resultCallback = result => { Debug.Log(result.ToString());
                        if (result != ShowResult.Finished) return;
                    ObscuredPrefs.SetBool("map2Open", true);
                    ObscuredPrefs.Save();
                    FindObjectOfType<CloseLevelManager>().map2Close.SetActive(false);
                    } });
                }
           
                break;
            
            case "show video":
                if (GoogleAnalyticsV3.instance)
                {
                    GoogleAnalyticsV3.instance.LogEvent("ads", "freeMoney", "want", 1);
                }
                if (Advertisement.IsReady())
                {
                    Advertisement.Show(nameZoneAdsRewarded, new ShowOptions { resultCallback = result => { Debug.Log(result.ToString());
                        if (result != ShowResult.Finished) return;
                    Messenger.Broadcast("ididSowVideo");
                    if (GoogleAnalyticsV3.instance)
                    {
                        GoogleAnalyticsV3.instance.LogEvent("ads", "freeMoney", "get", 1);
                    }
                    } });
                }
                break;
            
            case "can show video":
                if (Advertisement.IsReady())
                {
                    Messenger<bool>.Broadcast("videoReady",true);
                }
                else
                {
                    Messenger<bool>.Broadcast("videoReady",false); 
                }
                break;
        }
     
    }



    

    void FixedUpdate ()
    {
       
        if (Advertisement.IsReady())
        {
            unityReady = true;
        }
    }

    void Start()
    {
        instance = this;
#if UNITY_IOS
        string AdGameId = AdGameIdIOS;
#else
        string AdGameId = AdGameIdAndoid;
#endif
        
     
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize (AdGameId, false);
        }
        else
        {
            Debug.Log ("Platform not supported");
        }
    }

    /// <summary>
    /// Inner method for the show finish event.
    /// </summary>
    /// <param name="result">The result status of the Ad.</param>
    void ShowAdsResults(ShowResult result)
    {
        if(result == ShowResult.Finished)
        {
            AdFinishedEvent.Invoke();
            ++finishedCounter;
        }
        else if(result == ShowResult.Skipped)
        {
            AdSkippedEvent.Invoke();
            ++skippedCounter;
        }
    }
    void OnGUI ()
    {
    }
}

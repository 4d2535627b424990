/*
 * Runs one championship race inside a level scene. When the startRace flag is set, Start hides the
 * tagged delivery, taxi and spawn objects and the tutorial, shows the starting panel, and
 * activates only the track whose number is saved under "track", asking that track's
 * TrackController to start. Begin starts the countdown in Update, which shows minutes and seconds
 * and calls End(false) when time runs out, while a finish trigger calls End(true). End stops the
 * car, pays the reward, records completion and best time per stage and track, and saves the next
 * track number so NextRace can rerun Start for it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class ChampionsLevelController : MonoBehaviour {

	[HideInInspector]
	public float timerRace=100;
	public GameObject[] listRace;
	private GameObject[] deliveryBegin;
	private GameObject[] taxiBegin;
	private GameObject[] installBegin;
	public GameObject panelBegin;
	public GameObject victory;
	public GameObject lose;
	public GameObject GUIControll;
	public Text timerText;
	public GameObject victoryParticles;
	public GameObject loseParticles;
	public Text timeRaceVictory;
	/// <summary>
	/// Set in Start so TrackController and the point triggers can reach the running race.
	/// </summary>
	public  static ChampionsLevelController instance;
	public EMOpenCloseMotion panelFon;
	private bool endRace;
	private int nTrack;
	private bool beginedRace=false;
	public GameObject[] btnAdsGetBonus;
	private int reward=1000;
	private string secStr;
	private string minStr;
	// Use this for initialization
	void Start () {
		endRace = false;
		instance = this;
		deliveryBegin=GameObject.FindGameObjectsWithTag("Develery");
		taxiBegin=GameObject.FindGameObjectsWithTag("Taxi");
		installBegin=GameObject.FindGameObjectsWithTag("Instatiate");
		bool firstStart=false;
		// A race is set up only when startRace is 1; otherwise every track is just hidden.
		if(PlayerPrefs.GetInt("startRace")==1)
			firstStart=true;
		if (firstStart) {
			beginedRace = false;
			if(GoogleAnalyticsV3.instance)GoogleAnalyticsV3.instance.LogEvent("champion", "trackBegin",string.Empty,1);
			foreach (GameObject item in deliveryBegin) {
				item.SetActive(false);
			}
			
			foreach (GameObject item in taxiBegin) {
				item.SetActive(false);
			}
			
			foreach (GameObject item in installBegin) {
				item.SetActive(false);
			}
			GetComponent<LernController> ().enabled = false;
			GetComponent<LernController> ().window.SetActive (false);
			panelBegin.SetActive(true);
			GUIControll.SetActive(false);
			nTrack=ObscuredPrefs.GetInt("track");
			Debug.Log("TRACK "+nTrack);
			// Track numbers are 1-based, so a saved number above the track count sends the player
			// back to the load scene.
			if(nTrack>listRace.Length){
				LoadMenu();
				return;
			}
			foreach (GameObject item in listRace) {
				item.SetActive(false);
			}
			listRace[nTrack-1].SetActive(true);
			listRace[nTrack-1].GetComponent<TrackController>().StartRace();
		}else{
						foreach (GameObject item in listRace) {
				item.SetActive(false);
			}

				}

	}
	public void Begin(){
		beginedRace = true;
	}
	public void End(bool vic){
		RCCCarControllerV2.instance.motorInput = 0;
		RCCCarControllerV2.instance.gameObject.SetActive(false);
		beginedRace = false;
		timerText.gameObject.SetActive (false);
		GUIControll.SetActive (false);
		if (vic) {
			// The integer overload excludes the upper bound, so it picks 1, 2 or 3 and an
			// interstitial shows on about one win in three.
			if(UnityEngine.Random.RandomRange(1,4)==2){
				AdsManager.instance.ActionManager("show int");
			}
			ObscuredPrefs.SetInt("Many", ObscuredPrefs.GetInt("Many")+2000);
			if(GoogleAnalyticsV3.instance)GoogleAnalyticsV3.instance.LogEvent("champion", "trackEnd","victory",1);
			victoryParticles.SetActive(true);
			nTrack=ObscuredPrefs.GetInt("track",1);
			int nStage=ObscuredPrefs.GetInt("stage",1);
			// timerRace has counted down from the track's timeRace, so subtracting turns time left
			// into time taken: with 70 and 25.4 left this gives 44.6, stored as 44.
			timerRace=TrackController.instance.timeRace-timerRace;
			ObscuredPrefs.SetBool("stage"+nStage+"trace"+nTrack+"complete",true);
			// The large default means the first finish of a track always becomes its best time.
			int time =ObscuredPrefs.GetInt("stage"+nStage+"trace"+nTrack+"time",100000000);
			if(time>(int)timerRace){
				ObscuredPrefs.SetInt("stage"+nStage+"trace"+nTrack+"time",(int)timerRace);
			}


			// Formats whole seconds as mm:ss; for example 125 gives min 2 and t 5, shown as 02:05.
			int t=(int)timerRace;
			int min = t / 60;
			t -= min * 60;
			if (min == 0)
				minStr = "00:";
			else if (min < 10) {
				minStr = "0" + min + ":";
			} else {
				minStr = "" + min + ":";
			}
			
			if (t == 0) {
				secStr = "00";
			} else if (t < 10) {
				secStr = "0" + t + "";
			} else {
				secStr = "" + t + "";
			}
			timeRaceVictory.text = ""  + minStr+secStr;
			victory.SetActive(true);

			// Saving the next number lets NextRace, which reruns Start, load the following track.
			int nextTrack=nTrack+1;
			ObscuredPrefs.SetInt("track",nextTrack);
			Debug.Log("TRACK END "+ObscuredPrefs.GetInt("track",1)+" "+nTrack);
			ObscuredPrefs.Save();
		}else{
			if(GoogleAnalyticsV3.instance)GoogleAnalyticsV3.instance.LogEvent("champion", "trackEnd","lose",1);
			loseParticles.SetActive(true);
			victory.SetActive(false);
			lose.SetActive(true);
		}
	}

	public void LoadMenu(){
		Application.LoadLevel("load");
	}


	public void GetAdsReward(){
		if (AdsManager.instance.unityReady) {
			AdsManager.instance.ShowRewardAds();
		}
	}
	public void AdsBonusGeted(){
		ObscuredPrefs.SetInt ("Many", ObscuredPrefs.GetInt ("Many") + 2000);
		foreach (GameObject item in btnAdsGetBonus) {
			item.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () {
		if (beginedRace) {
			if(timerRace>0){
				timerRace-=Time.deltaTime;
				
				int t=(int)timerRace;
				int min = t / 60;
				t -= min * 60;

				if (min == 0)
					minStr = "00:";
				else if (min < 10) {
					minStr = "0" + min + ":";
				} else {
					minStr = "" + min + ":";
				}
				
				if (t == 0) {
						secStr = "00";
				} else if (t < 10) {
						secStr = "0" + t + "";
				} else {
						secStr = "" + t + "";
				}
					timerText.text = minStr + secStr;

				}else{
				// endRace makes the timeout call End(false) only once until Start resets it.
				if(!endRace){
					endRace=true;
					End(false);
				
				}
			}

		}
	}
	public void NextRace()
	{
		// Rerunning Start reuses the startRace flag and reads the track number that End saved.
		Start (); 
	}

}

/*
 * Builds the championship menu from saved progress. Start hides every stage panel and opens the
 * highest stage whose previous stage reward has been claimed. It then fills each track entry of
 * the three stages with its locked, ready or completed state and its best time. SetTrace remembers
 * the chosen track, and BeginGame saves that track and the stage, sets the startRace flag read by
 * the level scene, picks the scene name and starts loading through menuGUI.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using SmartLocalization;

public static class ComponentExtensions {
 /// <summary>
 /// Uses an as cast, so it returns null when the component's transform is not a RectTransform.
 /// </summary>
 public static RectTransform rectTransform(this Component cp) {
     return cp.transform as RectTransform;
 }
}
public class TraceControllerList : MonoBehaviour {
	public Text bestTime;
	public GameObject[] playReplay;
	public GameObject closeImage;
	public GameObject completeImage;
	public GameObject BackToMe;
	public GameObject readyToRace;
}
public class ChampionsMenuController : MonoBehaviour {

	public GameObject[] stages;
	public TraceControllerList[] stage1;
	public TraceControllerList[] stage2;
	public TraceControllerList[] stage3;
	private int curentStage=1;
	private int currTrack=1;
	private string secStr;
	private string minStr;
	// Use this for initialization
	void Start () {
		foreach (GameObject item in stages) {
			item.SetActive(false);
		}
		// Stage 2 is checked first, so once both rewards are taken the menu opens stage 3.
		if (ObscuredPrefs.GetBool ("stage" + 2 + "rewardGeted", false)) {
			curentStage = 3;
		} else if (ObscuredPrefs.GetBool ("stage" + 1 + "rewardGeted", false)) {
			curentStage = 2;
		} else {
			curentStage = 1;
		}
		stages [curentStage-1].SetActive (true);
		GetSetTrace (stage1, 1);
		GetSetTrace (stage2, 2);
		GetSetTrace (stage3, 3);
		}
	
	
	/// <summary>
	/// Tracks are numbered from 1 in list order, matching the stage/trace complete and time keys
	/// that the level controller writes.
	/// </summary>
	private void GetSetTrace(TraceControllerList[] list,int stageN){
		int i = 1;
		foreach (TraceControllerList item in list) {
			item.closeImage.SetActive (!ObscuredPrefs.GetBool ("stage" + stageN + "trace" + i + "complete", false));
			item.completeImage.SetActive (ObscuredPrefs.GetBool ("stage" + stageN + "trace" + i + "complete", false));
			item.readyToRace.SetActive(false);
			// A track whose previous track is complete is shown as ready to race; the later check
			// for its own completion still overrides this.
			if(i>1 && ObscuredPrefs.GetBool ("stage" + stageN + "trace" + (i-1) + "complete", false)){
				item.BackToMe.SetActive(true);
				item.playReplay[0].SetActive(true);
				item.playReplay[1].SetActive(false);
				item.closeImage.SetActive(false);
				item.readyToRace.SetActive(true);


				item.completeImage.SetActive (false);
			}
			// The first track of stages 2 and 3 unlocks once the last track of the previous stage,
			// found by that stage's list length, is complete.
			if(stageN==2 && i==1){//close 2 stage
				if(ObscuredPrefs.GetBool ("stage" + 1 + "trace" + stage1.Length + "complete", false)){
					item.playReplay[0].SetActive(true);
					item.closeImage.SetActive(false);
				item.readyToRace.SetActive(true);
				}
			}
			if(stageN==3 && i==1){
				if(ObscuredPrefs.GetBool ("stage" + 2 + "trace" + stage2.Length + "complete", false)){
					item.playReplay[0].SetActive(true);
					item.closeImage.SetActive(false);
				item.readyToRace.SetActive(true);
				}
			}
			// A completed track switches to the replay button and the complete image, whatever the
			// earlier checks set.
			if(ObscuredPrefs.GetBool ("stage" + stageN + "trace" + i + "complete", false)){
				item.playReplay[0].SetActive(false);
				item.playReplay[1].SetActive(true);
				item.readyToRace.SetActive(false);
				item.completeImage.SetActive(true);
			}else if(i==1 && stageN==1){//no close first stage;
				item.playReplay[0].SetActive(true);
				item.closeImage.SetActive(false);
				item.readyToRace.SetActive(true);
			}




			// A track never finished reads time 0 and shows 00:00.
			int t=ObscuredPrefs.GetInt("stage" + stageN + "trace" + i + "time",0);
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
			item.bestTime.text = minStr + secStr;
			i++;
		}
	}
	public void SetTrace(int trackN){
		currTrack = trackN;
	}
	public void BeginGame(int stageN){
		ObscuredPrefs.SetInt ("track", currTrack);
		ObscuredPrefs.SetInt ("stage", stageN);
		// The level scene checks this flag in Start to decide whether to set up a race.
		PlayerPrefs.SetInt("startRace",1);
		if (GoogleAnalyticsV3.instance) {
			GoogleAnalyticsV3.instance.LogEvent("championBegin", "stage "+stageN, "track "+currTrack, 1);
		}
		if (stageN == 1) 
			menuGUI.instance.nameLevel = "scene_1";
		if (stageN == 2) 
			menuGUI.instance.nameLevel = "scene_2";
		if (stageN == 3) 
			menuGUI.instance.nameLevel = "scene_3";
		
	ObscuredPrefs.Save ();
		menuGUI.instance.Loading ();
	}
	// Update is called once per frame
	void Update () {
		
	}
			
}

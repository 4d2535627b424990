/*
 * Shows and grants a stage's completion reward. Start picks one of three states: index 0 while the
 * stage's last track (countTraces) is incomplete, 1 when it is complete but the reward is
 * unclaimed, and 2 once the reward is claimed. GetReward marks the reward claimed, unlocks a car,
 * adds coins to "Many", saves, and shows state 2.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using SmartLocalization;




public class RewardController : MonoBehaviour {

	public GameObject[] states;
	public int stage;
	public int countTraces;
	// Use this for initialization
	void Start () {
		if (ObscuredPrefs.GetBool ("stage" + stage + "trace" + countTraces + "complete", false)) {
			states [0].SetActive (false);
			if(ObscuredPrefs.GetBool("stage"+stage+"rewardGeted",false)){
				states[1].SetActive(false);
				states[2].SetActive(true);
			}else{
				states[1].SetActive(true);
				states[2].SetActive(false);
			}
		} else {
			states[0].SetActive(true);
			states[1].SetActive(false);
			states[2].SetActive(false);
		}
		
	}
	
	
	public void GetReward(int stage){
		if(GoogleAnalyticsV3.instance)GoogleAnalyticsV3.instance.LogEvent("champion", "reward","stage "+stage,1);
		ObscuredPrefs.SetInt ("curentStage", stage + 1);
		states [0].SetActive (false);
		states [1].SetActive (false);
		states [2].SetActive (true);
		// Stage 1 gives car 3 and 20000, stage 2 gives car 8 and 30000, stage 3 gives car 9 and
		// 40000; any other number grants nothing but still shows state 2.
		if (stage == 1) {
			ObscuredPrefs.SetBool ("stage" + 1 + "rewardGeted", true);
			ObscuredPrefs.SetBool ("carOpen" + 3, true);
			ObscuredPrefs.SetInt ("Many", ObscuredPrefs.GetInt ("Many") + 20000);
			ObscuredPrefs.Save();
			
		}
		if (stage == 2) {
			ObscuredPrefs.SetBool ("stage" + 2 + "rewardGeted", true);
			ObscuredPrefs.SetBool ("carOpen" + 8, true);
			ObscuredPrefs.SetInt ("Many", ObscuredPrefs.GetInt ("Many") + 30000);
			ObscuredPrefs.Save();
		}
		if (stage == 3) {
			ObscuredPrefs.SetBool ("stage" + 3 + "rewardGeted", true);
			ObscuredPrefs.SetBool ("carOpen" + 9, true);
			ObscuredPrefs.SetInt ("Many", ObscuredPrefs.GetInt ("Many") + 40000);
			ObscuredPrefs.Save();
		}
		ObscuredPrefs.SetInt ("curentStage", stage);

		// Refreshes the menu's displayed balance from the saved total.
		menuGUI.instance.many = ObscuredPrefs.GetInt ("Many");
	}
	// Update is called once per frame
	void Update () {
		
	}
}

using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using SmartLocalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Scenes;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and empty prefs.</summary>
public abstract class SceneTest {
	/// <summary>
	/// xUnit builds a new test object for every test, so this reset runs before each one. The fixed
	/// seed makes the scripts' random picks the same on every run.
	/// </summary>
	protected SceneTest () {
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		Advertisement.isInitialized = false;
		Advertisement.shown.Clear ();
		Advertisement.result = ShowResult.Finished;
		Analytics.sent.Clear ();
		GooglePlayStore.pays = false;
		Random.InitState (7);
	}

	/// <summary>
	/// The prefs are written before the scene is built so that the scripts find them when they
	/// start. Thirty frames of 0.02 s run Start and 0.6 s of updates before Begin.
	/// </summary>
	protected static ChampionsLevelController StartedRace (int tracks = 1) {
		PlayerPrefs.SetInt ("startRace", 1);
		ObscuredPrefs.SetInt ("track", 1);
		var level = Race (tracks);
		Frames (30, 0.02f);
		level.Begin ();
		return level;
	}

	protected static void Finish (ChampionsLevelController level) {
		var track = level.listRace[0].GetComponent<TrackController> ();
		foreach (var point in track.points.Reverse ())
			Reach (point);
		Reach (track.finish);
	}

	/// <summary>
	/// The list fills as resultJob broadcasts arrive. Each entry holds reward, won and code, boxed
	/// so that it compares equal to an object[] of float, bool and int.
	/// </summary>
	protected static List<object[]> JobResults () {
		var heard = new List<object[]> ();
		Messenger<float, bool, int>.AddListener ("resultJob", (reward, won, code) => heard.Add (new object[] { reward, won, code }));
		return heard;
	}

	/// <summary>A job scene: a car tagged "car" at the origin, and the job's points 100 and 200 units away on x.</summary>
	protected static GameObject JobScene (string pointTag) {
		var car = Obj ("car", "car");
		car.AddComponent<Rigidbody> ();
		var points = Objs (2, "point", pointTag);
		points[0].transform.position = new Vector3 (100, 0, 0);
		points[1].transform.position = new Vector3 (200, 0, 0);
		return car;
	}
}

public class JobTests : SceneTest {
	/// <summary>
	/// One frame runs LoadMenu's Start. HasKey together with GetBool ("bloom", true) returning
	/// false proves that false was actually stored, not just defaulted.
	/// </summary>
	[Fact]
	public void LoadScreenSetsQualityThenLoadsMenu () {
		QualitySettings.SetQualityLevel (0, false);
		Obj ("load").AddComponent<LoadMenu> ();
		Engine.Frame (0.02f);
		Assert.Equal (2, QualitySettings.GetQualityLevel ());
		Assert.True (ObscuredPrefs.HasKey ("bloom") && !ObscuredPrefs.GetBool ("bloom", true));
		Assert.True (ObscuredPrefs.GetBool ("shadows", false));
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	/// <summary>
	/// With the rewards of stages 1 and 2 taken, only the third stage panel shows. The stored 125 s
	/// is shown as 2*60+5, that is "02:05". Track 1 is complete, track 2 is ready and track 3 stays
	/// closed.
	/// </summary>
	[Fact]
	public void ChampionshipMenuShowsStageTracksAndBestTime () {
		ObscuredPrefs.SetBool ("stage1rewardGeted", true);
		ObscuredPrefs.SetBool ("stage2rewardGeted", true);
		ObscuredPrefs.SetBool ("stage3trace1complete", true);
		ObscuredPrefs.SetInt ("stage3trace1time", 125);
		var menu = Menu ();
		Engine.Frame (0.02f);
		Assert.Equal (new[] { false, false, true }, menu.stages.Select (s => s.activeSelf));
		Assert.True (menu.stage3[0].completeImage.activeSelf);
		Assert.Equal ("02:05", menu.stage3[0].bestTime.text);
		Assert.True (menu.stage3[1].readyToRace.activeSelf);
		Assert.True (menu.stage3[2].closeImage.activeSelf);
	}

	/// <summary>
	/// SetTrace (2) then BeginGame (1) saves track 2 and stage 1, marks a race as started, and asks
	/// for the scene named "scene_1".
	/// </summary>
	[Fact]
	public void StartingARaceSavesItAndLoadsTheStageScene () {
		var menu = Menu ();
		Engine.Frame (0.02f);
		menu.SetTrace (2);
		menu.BeginGame (1);
		Assert.Equal (2, ObscuredPrefs.GetInt ("track"));
		Assert.Equal (1, ObscuredPrefs.GetInt ("stage"));
		Assert.Equal (1, PlayerPrefs.GetInt ("startRace"));
		Assert.Equal ("scene_1", Application.loadedLevelName);
	}

	/// <summary>
	/// Only the first of the two tracks is active, and the car starts on its respawn. The 0.6 s
	/// before Begin do not count: 10 s plus 5 s of frames give the "00:15" victory and the 15 s
	/// best time, and Reach itself takes no time.
	/// </summary>
	[Fact]
	public void ChampionshipRaceIsWonThroughTheCheckpoints () {
		var level = StartedRace (2);
		var track = level.listRace[0].GetComponent<TrackController> ();
		Assert.True (level.listRace[0].activeSelf && !level.listRace[1].activeSelf);
		Assert.Equal (0, Vector3.Distance (track.respawn.position, RCCCarControllerV2.instance.transform.position));
		Frames (10, 1f);
		Assert.Equal ("01:00", level.timerText.text);
		foreach (var point in track.points.Reverse ()) {
			// Before each checkpoint is reached, the car's arrow points at it, in the order z 100,
			// 200, 300.
			Assert.Same (point, RCCCarControllerV2.instance.arrowTarget);
			Reach (point);
		}
		Frames (5, 1f);
		Reach (track.finish);
		Assert.Equal (2000, ObscuredPrefs.GetInt ("Many"));
		Assert.True (ObscuredPrefs.GetBool ("stage1trace1complete", false));
		Assert.Equal (15, ObscuredPrefs.GetInt ("stage1trace1time"));
		Assert.Equal ("00:15", level.timeRaceVictory.text);
		Assert.True (level.victory.activeSelf);
		// After the win the saved track moves on to 2, and NextRace then swaps which track object
		// is active.
		Assert.Equal (2, ObscuredPrefs.GetInt ("track"));
		level.NextRace ();
		Assert.True (level.listRace[1].activeSelf && !level.listRace[0].activeSelf);
	}

	/// <summary>
	/// Assert.Single (collection, expected) fails unless exactly one element equals the hit. The
	/// lose is therefore logged once, even after Begin and another frame.
	/// </summary>
	[Fact]
	public void RaceIsLostOnceWhenTheTimeRunsOut () {
		var level = StartedRace ();
		Frames (75, 1f);
		Assert.True (level.lose.activeSelf);
		level.Begin ();
		Engine.Frame (1f);
		Assert.Single (GoogleAnalyticsV3.instance.hits, "champion/trackEnd/lose/1");
	}

	/// <summary>
	/// A skipped ad is still shown but pays nothing; only a finished one adds the 2000 and hides
	/// both bonus buttons.
	/// </summary>
	[Fact]
	public void AdBonusAfterARaceAddsMoneyAndHidesTheButtons () {
		var level = Race ();
		Engine.Frame (0.02f);
		Advertisement.result = ShowResult.Skipped;
		level.GetAdsReward ();
		Assert.Contains ("rewardedVideo", Advertisement.shown);
		Assert.Equal (0, ObscuredPrefs.GetInt ("Many"));
		Advertisement.result = ShowResult.Finished;
		level.GetAdsReward ();
		Assert.Equal (2000, ObscuredPrefs.GetInt ("Many"));
		Assert.All (level.btnAdsGetBonus, b => Assert.False (b.activeSelf));
	}

	/// <summary>
	/// menuGUI is built first so that menuGUI.instance exists when the reward updates the shown
	/// money.
	/// </summary>
	static RewardController Reward () {
		Obj ("menuGUI").AddComponent<menuGUI> ();
		var reward = Obj ("reward").AddComponent<RewardController> ();
		reward.states = Objs (3, "state");
		reward.stage = 1;
		reward.countTraces = 3;
		return reward;
	}

	/// <summary>
	/// With the stage's last track complete, state 1 shows. GetReward (1) moves to state 2, opens
	/// car 3, and adds 20000 both to the prefs and to menuGUI.
	/// </summary>
	[Fact]
	public void StageRewardIsClaimedOnceItsLastTrackIsComplete () {
		ObscuredPrefs.SetBool ("stage1trace3complete", true);
		var reward = Reward ();
		Engine.Frame (0.02f);
		Assert.True (reward.states[1].activeSelf);
		reward.GetReward (1);
		Assert.True (reward.states[2].activeSelf && !reward.states[1].activeSelf);
		Assert.True (ObscuredPrefs.GetBool ("carOpen3", false));
		Assert.Equal (20000, ObscuredPrefs.GetInt ("Many"));
		Assert.Equal (20000, menuGUI.instance.many);
	}

	/// <summary>
	/// Engine.Clear empties the scene but not PlayerPrefs, so the prefs written after it are read
	/// by the second reward.
	/// </summary>
	[Fact]
	public void StageRewardIsLockedOrClaimed () {
		var locked = Reward ();
		Engine.Frame (0.02f);
		Assert.Equal (new[] { true, false, false }, locked.states.Select (s => s.activeSelf));
		Engine.Clear ();
		ObscuredPrefs.SetBool ("stage1trace3complete", true);
		ObscuredPrefs.SetBool ("stage1rewardGeted", true);
		var claimed = Reward ();
		Engine.Frame (0.02f);
		Assert.Equal (new[] { false, false, true }, claimed.states.Select (s => s.activeSelf));
	}

	/// <summary>
	/// The finish is a prefab, so a finish found by its tag later must be a copy placed by the
	/// manager. The "start" object, tagged Develery, is what the job hides while it runs.
	/// </summary>
	static DeveleryManager Delivery () {
		var manager = Obj ("DeveleryManager").AddComponent<DeveleryManager> ();
		manager.finish = Engine.Prefab ("finish");
		manager.finish.tag = "DeveleryFinish";
		JobScene ("DeveleryPoint");
		Obj ("start", "Develery");
		Engine.Frame (0.02f);
		return manager;
	}

	/// <summary>
	/// The first timer value equals the distance to the finish, 100 or 200. After 10.5 s the reward
	/// is the whole seconds left times 5: for 100, 89.5 is truncated to 89, which gives 445.
	/// Time.timeScale stays 0 until the next test's Engine.Clear.
	/// </summary>
	[Fact]
	public void DeliveryJobIsRewardedWithWholeSecondsLeft () {
		Delivery ();
		var timer = new List<float> ();
		Messenger<float, bool>.AddListener ("timer", (t, on) => timer.Add (t));
		var result = JobResults ();
		Messenger.Broadcast ("DeveleryBegin");
		var finish = GameObject.FindGameObjectWithTag ("DeveleryFinish");
		Assert.Equal (Vector3.Distance (finish.transform.position, Vector3.zero), timer[0], 3);
		Assert.Null (GameObject.FindGameObjectWithTag ("Develery"));
		Engine.Frame (10.5f);
		Messenger.Broadcast ("develeryFinish");
		Assert.Equal (new object[] { (float)((int)(timer[0] - 10.5f) * 5), true, 0 }, result.Single ());
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (GameObject.FindGameObjectWithTag ("Develery"));
	}

	/// <summary>
	/// Three frames of 100 s make 300 s, more than either allowed time, so the job ends with reward
	/// 0, won false and code 1, and the finish copy is removed.
	/// </summary>
	[Fact]
	public void DeliveryJobFailsOnTimeout () {
		Delivery ();
		var result = JobResults ();
		Messenger.Broadcast ("DeveleryBegin");
		Frames (3, 100f);
		Assert.Equal (new object[] { 0f, false, 1 }, result.Single ());
		Assert.Null (GameObject.FindGameObjectWithTag ("DeveleryFinish"));
	}

	/// <summary>
	/// The listener is added before the managers are built. The test reads even entries as delivery
	/// picks and odd ones as hold picks, so each Begin broadcast must send exactly one posQuest.
	/// </summary>
	[Fact]
	public void JobsPickAnyOfTheirPoints () {
		var spots = new List<float> ();
		Messenger<float, float, bool>.AddListener ("posQuest", (x, z, on) => spots.Add (x));
		Delivery ();
		Hold ();
		for (int i = 0; i < 10; i++) {
			Messenger.Broadcast ("DeveleryBegin");
			Messenger.Broadcast ("InstBegin");
		}
		Assert.Equal (new float[] { 100, 200 }, spots.Where ((x, i) => i % 2 == 0).Distinct ().OrderBy (x => x));
		Assert.Equal (new float[] { 100, 200 }, spots.Where ((x, i) => i % 2 == 1).Distinct ().OrderBy (x => x));
	}

	/// <summary>
	/// The style is set because the wait countdown is drawn with it in OnGUI.
	/// </summary>
	static InstHardMan Hold () {
		var manager = Obj ("InstHardMan").AddComponent<InstHardMan> ();
		manager.finish = Engine.Prefab ("finish");
		manager.finish.tag = "InstFinish";
		manager.inst = Engine.Prefab ("inst");
		manager.inst.tag = "inst";
		manager.stlWait = new GUIStyle { fontSize = 10 };
		JobScene ("InstPoint");
		Engine.Frame (0.02f);
		return manager;
	}

	/// <summary>
	/// Moves the car onto the finish copy that InstBegin placed.
	/// </summary>
	static GameObject HoldBegin () {
		Messenger.Broadcast ("InstBegin");
		var finish = GameObject.FindGameObjectWithTag ("InstFinish");
		GameObject.FindGameObjectWithTag ("car").transform.position = finish.transform.position;
		return finish;
	}

	/// <summary>
	/// One second at the point draws the wait text and "4" as the seconds left. Five more seconds
	/// give a win, remove the finish copy, and leave an "inst" copy in the scene.
	/// </summary>
	[Fact]
	public void HoldPositionJobIsRewardedAfterFiveSecondsAtThePoint () {
		Hold ();
		var result = JobResults ();
		HoldBegin ();
		Engine.Frame (1f);
		Assert.Equal (new[] { "Подождите в этой точке", "4" }, GUI.boxes);
		Frames (5, 1f);
		Assert.True ((bool)result.Single ()[1]);
		Assert.Null (GameObject.FindGameObjectWithTag ("InstFinish"));
		Assert.NotNull (GameObject.FindGameObjectWithTag ("inst"));
	}

	/// <summary>
	/// After a frame away nothing is drawn. On return, one second shows "4" again, not "0", so the
	/// wait starts over. Leaving for 300 s then times the job out.
	/// </summary>
	[Fact]
	public void HoldPositionWaitRestartsOnLeavingAndTheJobTimesOut () {
		Hold ();
		var result = JobResults ();
		var finish = HoldBegin ();
		var car = GameObject.FindGameObjectWithTag ("car").transform;
		Frames (3, 1f);
		car.position = Vector3.zero;
		Engine.Frame (1f);
		Assert.Empty (GUI.boxes);
		car.position = finish.transform.position;
		Engine.Frame (1f);
		Assert.Equal ("4", GUI.boxes[1]);
		car.position = Vector3.zero;
		Frames (3, 100f);
		Assert.Equal (new object[] { 0f, false, 1 }, result.Single ());
		Assert.Null (GameObject.FindGameObjectWithTag ("InstFinish"));
	}

	/// <summary>
	/// CloseLevelManager is added while its object is inactive, so its Awake and OnEnable wait for
	/// SetActive (true), after map2Close and map3Close are set.
	/// </summary>
	static AdsManager Ads () {
		Obj ("menuGUI").AddComponent<menuGUI> ();
		var locks = Obj ("CloseLevelManager");
		locks.SetActive (false);
		var close = locks.AddComponent<CloseLevelManager> ();
		close.map2Close = Obj ("map2Close");
		close.map3Close = Obj ("map3Close");
		locks.SetActive (true);
		var ads = Obj ("AdsManager").AddComponent<AdsManager> ();
		Obj ("GoogleAnalytics").AddComponent<GoogleAnalyticsV3> ();
		return ads;
	}

	/// <summary>
	/// With skipped ads, neither tickets, maps nor the video flag change. With finished ads, "show
	/// int" shows the "video" zone first, tickets rise by 2, both maps open and lose their locks,
	/// and "can show video" answers true.
	/// </summary>
	[Fact]
	public void AdActionsRewardTheirAds () {
		Ads ();
		Engine.Frame (0.02f);
		bool sawVideo = false, ready = false;
		Messenger.AddListener ("ididSowVideo", () => sawVideo = true);
		Messenger<bool>.AddListener ("videoReady", r => ready = r);
		Advertisement.result = ShowResult.Skipped;
		foreach (var action in new[] { "ticket", "open2", "open3", "show video" })
			Messenger<string>.Broadcast ("adsAction", action);
		Assert.True (ObscuredPrefs.GetInt ("ticket") == 0 && !ObscuredPrefs.HasKey ("map2Open") && !ObscuredPrefs.HasKey ("map3Open") && !sawVideo);
		Advertisement.result = ShowResult.Finished;
		Advertisement.shown.Clear ();
		foreach (var action in new[] { "show int", "ticket", "open2", "open3", "show video", "can show video" })
			Messenger<string>.Broadcast ("adsAction", action);
		Assert.Equal ("video", Advertisement.shown[0]);
		Assert.Equal (2, ObscuredPrefs.GetInt ("ticket"));
		Assert.Equal (2, menuGUI.instance.ticket);
		Assert.True (ObscuredPrefs.GetBool ("map2Open", false) && ObscuredPrefs.GetBool ("map3Open", false));
		Assert.False (Object.FindObjectOfType<CloseLevelManager> ().map2Close.activeSelf);
		Assert.False (Object.FindObjectOfType<CloseLevelManager> ().map3Close.activeSelf);
		Assert.True (sawVideo && ready);
	}

	/// <summary>
	/// No frame runs here, so Start never runs; the lock states are already set by Awake or
	/// OnEnable.
	/// </summary>
	[Fact]
	public void MapLocksShowUnlessUnlocked () {
		ObscuredPrefs.SetBool ("map2Open", true);
		Ads ();
		var close = Object.FindObjectOfType<CloseLevelManager> ();
		Assert.False (close.map2Close.activeSelf);
		Assert.True (close.map3Close.activeSelf);
	}

	/// <summary>
	/// A buy the store does not pay credits nothing. Once it pays, one 25k3 buy gives 25000 money
	/// and one TICKETS2 buy gives 3 tickets, while "other" adds nothing.
	/// </summary>
	[Fact]
	public void PurchasesCreditOnlyWhenPaid () {
		Obj ("menuGUI").AddComponent<menuGUI> ();
		Obj ("BuyManager").AddComponent<BuyManager> ();
		Engine.Frame (0.02f);
		Messenger<string>.Broadcast ("buy", GameBillingManager.SKU_25k3);
		Assert.Equal (0, ObscuredPrefs.GetInt ("Many"));
		GooglePlayStore.pays = true;
		Messenger<string>.Broadcast ("buy", GameBillingManager.SKU_25k3);
		Messenger<string>.Broadcast ("buy", GameBillingManager.SKU_TICKETS2);
		Messenger<string>.Broadcast ("buy", "other");
		Assert.Equal (25000, ObscuredPrefs.GetInt ("Many"));
		Assert.Equal (3, ObscuredPrefs.GetInt ("ticket"));
		Assert.Equal (25000, menuGUI.instance.many);
		Assert.Equal (3, menuGUI.instance.ticket);
	}

	[Fact]
	public void AnalyticsSessionStartsAndEventsArrive () {
		Obj ("GoogleAnalytics").AddComponent<GoogleAnalyticsV3> ().gameObject.AddComponent<Analyticks> ();
		Level (Car ());
		Engine.Frame (0.02f);
		Assert.Contains ("session start", GoogleAnalyticsV3.instance.hits);
		Assert.Contains ("startGame [life, 0]", Analytics.sent);
	}

	/// <summary>
	/// With selectedCar 2 the object named car2 is chosen, and it lands on one of the respawn x
	/// values 10 to 50. From x 7, respWater puts it back on one of them.
	/// </summary>
	[Fact]
	public void SavedCarSpawnsAtARespawnAndWaterRespawnsIt () {
		ObscuredPrefs.SetInt ("selectedCar", 2);
		GameObject chosen = null;
		Messenger<GameObject>.AddListener ("choseCar", c => chosen = c);
		var level = Level (Car ("car1"), Car ("car2"));
		Engine.Frame (0.02f);
		Assert.Equal ("car2", chosen.name);
		Assert.Contains (chosen.transform.position.x, level.respawn.Select (r => r.position.x));
		chosen.transform.position = new Vector3 (7, 0, 0);
		Messenger.Broadcast ("respWater");
		Assert.Contains (chosen.transform.position.x, level.respawn.Select (r => r.position.x));
	}

	/// <summary>
	/// The image's alpha is 0 after the first frame. The first 0.3 s step gives 0.15, a rise of 0.5
	/// per second; alpha later reaches 1 and falls below 0.2 by the fourteenth step.
	/// </summary>
	[Fact]
	public void BlinkHidesThenFadesInAndOut () {
		var image = Obj ("blesk").AddComponent<Image> ();
		image.gameObject.AddComponent<BleskController> ();
		Engine.Frame (0.01f);
		Assert.Equal (0, image.color.a);
		Engine.Frame (2f);
		var alpha = new List<float> ();
		for (int i = 0; i < 14; i++) {
			Engine.Frame (0.3f);
			alpha.Add (image.color.a);
		}
		Assert.Equal (0.15f, alpha[0], 3);
		Assert.True (alpha.Max () >= 1f);
		Assert.True (alpha.Last () < 0.2f);
	}

	/// <summary>
	/// Pressed, the input rises 3 per second: 0.1 s gives 0.3, and 1 s more stops at 1. Released,
	/// it falls at the same rate, to 0.7 and then 0, so it stays within 0 to 1.
	/// </summary>
	[Fact]
	public void PedalInputRisesWhilePressedAndFallsWithinZeroToOne () {
		var pedal = Obj ("pedal").AddComponent<RCCUIController> ();
		pedal.OnPointerDown (new PointerEventData ());
		Engine.Frame (0.1f);
		Assert.Equal (0.3f, pedal.input, 3);
		Engine.Frame (1f);
		Assert.Equal (1f, pedal.input);
		pedal.OnPointerUp (new PointerEventData ());
		Engine.Frame (0.1f);
		Assert.Equal (0.7f, pedal.input, 3);
		Engine.Frame (1f);
		Assert.Equal (0f, pedal.input);
	}

	/// <summary>
	/// GetComponent finds RCCDashboardInputs without adding it, so AddComponent must have brought
	/// it in through RequireComponent. 1234.4 shows as "1234", 87.6 as "88", and gear -1 as "R".
	/// </summary>
	[Fact]
	public void DashboardShowsRpmSpeedAndGear () {
		var display = Obj ("dashboard").AddComponent<RCCUIDashboardDisplay> ();
		display.RPMLabel = Label ("rpm");
		display.KMHLabel = Label ("kmh");
		display.GearLabel = Label ("gear");
		var inputs = display.GetComponent<RCCDashboardInputs> ();
		inputs.RPM = 1234.4f;
		inputs.KMH = 87.6f;
		Engine.Frame (0.02f);
		Assert.Equal (new[] { "1234", "88", "1" }, new[] { display.RPMLabel.text, display.KMHLabel.text, display.GearLabel.text });
		inputs.Gear = -1;
		Engine.Frame (0.02f);
		Assert.Equal ("R", display.GearLabel.text);
	}

	/// <summary>
	/// SendMessage with a null argument plays the trigger: enter is heard as (false, zone) and exit
	/// as (true, zone).
	/// </summary>
	[Fact]
	public void GetOutZoneTellsEnterAndExit () {
		var zone = Obj ("zone");
		zone.AddComponent<GetOutCollision> ();
		var heard = new List<(bool, GameObject)> ();
		Messenger<bool, GameObject>.AddListener ("getOutCollision", (o, g) => heard.Add ((o, g)));
		zone.SendMessage ("OnTriggerEnter", null);
		zone.SendMessage ("OnTriggerExit", null);
		Assert.Equal (new[] { (false, zone), (true, zone) }, heard);
	}

	[Fact]
	public void UiTransformIsTheRectTransform () {
		var text = Label ("ui");
		Assert.Same (text.gameObject.transform, text.rectTransform ());
	}
}

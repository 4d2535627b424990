// The engine's part: builds the objects that the menu and race scenes hold, and drives the car
// into a trigger. Used by the example and the tests alike.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static GameObject Obj (string name, string tag = "Untagged") => new GameObject (name) { tag = tag };

	/// <summary>
	/// Names get an index: Objs (3, "stage") gives stage0, stage1 and stage2.
	/// </summary>
	public static GameObject[] Objs (int count, string name, string tag = "Untagged") =>
		Enumerable.Range (0, count).Select (i => Obj (name + i, tag)).ToArray ();

	/// <summary>
	/// Built with RectTransform, so its transform is a RectTransform, as UI code expects.
	/// </summary>
	public static Text Label (string name) => new GameObject (name, typeof (RectTransform)).AddComponent<Text> ();

	public static GameObject Car (string name = "car") {
		// A prefab is out of the scene, and AddComponent does not wake its behaviours.
		// RCCCarControllerV2.instance, which Reach reads, is therefore set only once a copy is
		// instantiated.
		var car = Engine.Prefab (name);
		car.tag = "car";
		car.AddComponent<RCCCarControllerV2> ();
		car.AddComponent<Rigidbody> ();
		car.AddComponent<Collider> ();
		return car;
	}

	/// <summary>LevelManager with five respawns at 10, 20, ... 50 on x.</summary>
	public static LevelManager Level (params GameObject[] cars) {
		var level = Obj ("LevelManager").AddComponent<LevelManager> ();
		level.cars = cars;
		level.respawn = Objs (5, "respawn").Select (g => g.transform).ToArray ();
		// The index i places a respawn at x = 10*(i+1): i = 0 gives 10, and i = 4 gives 50.
		for (int i = 0; i < 5; i++)
			level.respawn[i].position = new Vector3 (10 * (i + 1), 0, 0);
		return level;
	}

	public static ChampionsMenuController Menu () {
		// menuGUI comes first, so menuGUI.instance is set when the controller wakes.
		Obj ("menuGUI").AddComponent<menuGUI> ();
		var menu = Obj ("ChampionsMenuController").AddComponent<ChampionsMenuController> ();
		// These fields are set after AddComponent has already run Awake, so the controller can use
		// them only from Start on, which runs on the next Engine.Frame.
		menu.stages = Objs (3, "stage");
		menu.stage1 = Tracks (3);
		menu.stage2 = Tracks (3);
		menu.stage3 = Tracks (3);
		return menu;
	}

	/// <summary>
	/// Each track gets its own labels and objects, named track1 to trackN.
	/// </summary>
	static TraceControllerList[] Tracks (int count) => Enumerable.Range (1, count).Select (i => {
		var track = Obj ("track" + i).AddComponent<TraceControllerList> ();
		track.bestTime = Label ("bestTime");
		track.playReplay = Objs (2, "playReplay");
		track.closeImage = Obj ("closeImage");
		track.completeImage = Obj ("completeImage");
		track.BackToMe = Obj ("BackToMe");
		track.readyToRace = Obj ("readyToRace");
		return track;
	}).ToArray ();

	/// <summary>The race scene with the given number of tracks, each of three checkpoints 100 units apart and a finish.</summary>
	public static ChampionsLevelController Race (int tracks = 1) {
		Obj ("GoogleAnalytics").AddComponent<GoogleAnalyticsV3> ();
		Obj ("AdsManager").AddComponent<AdsManager> ();
		// Car and LevelManager are built before the controller, so they already exist when it
		// wakes.
		Level (Car ());
		var go = Obj ("ChampionsLevelController");
		go.AddComponent<LernController> ().window = Obj ("lernWindow");
		var level = go.AddComponent<ChampionsLevelController> ();
		level.listRace = Enumerable.Range (1, tracks).Select (n => Track (n)).ToArray ();
		level.panelBegin = Obj ("panelBegin");
		level.victory = Obj ("victory");
		level.lose = Obj ("lose");
		level.GUIControll = Obj ("GUIControll");
		level.timerText = Label ("timerText");
		level.victoryParticles = Obj ("victoryParticles");
		level.loseParticles = Obj ("loseParticles");
		level.timeRaceVictory = Label ("timeRaceVictory");
		level.btnAdsGetBonus = Objs (2, "btnAdsGetBonus");
		return level;
	}

	static GameObject Track (int n) {
		var track = Obj ("track" + n).AddComponent<TrackController> ();
		track.gameObject.AddComponent<AudioSource> ();
		track.respawn = Obj ("trackRespawn").transform;
		track.points = Objs (3, "checkpoint");
		track.finish = Obj ("finish");
		track.finish.AddComponent<pointController> ().isFinish = true;
		for (int i = 0; i < 3; i++) {
			track.points[i].AddComponent<pointController> ();
			// The checkpoint index i sits at z = 100*(3-i): points[0] at 300 and points[2] at 100,
			// so driving order runs from the last index down, then to the finish at 400.
			track.points[i].transform.position = new Vector3 (0, 0, 100 * (3 - i));
		}
		track.finish.transform.position = new Vector3 (0, 0, 400);
		return track.gameObject;
	}

	/// <summary>Moves the car to the point and delivers the point's trigger.</summary>
	public static void Reach (GameObject point) {
		var car = RCCCarControllerV2.instance;
		car.transform.position = point.transform.position;
		// Calls OnTriggerEnter on every behaviour of the point, passing the car's collider. It
		// throws if no car copy has woken, because instance is still null.
		point.SendMessage ("OnTriggerEnter", car.GetComponent<Collider> ());
	}

	/// <summary>
	/// For example, Frames (30, 0.02f) runs 0.6 s in 30 frames.
	/// </summary>
	public static void Frames (int count, float seconds) {
		for (int i = 0; i < count; i++)
			Engine.Frame (seconds);
	}
}

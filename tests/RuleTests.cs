/*
 * Checks game rules from saved settings through scene behaviour: most tests write values to saved
 * preferences, build a scene with the shared helpers, advance the engine and then assert on the
 * loaded level, stored values, menu objects or messages that were broadcast.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Scenes;

public class RuleTests : SceneTest {
	[Fact]
	public void TrackPastTheLastGoesBackToLoad () {
		PlayerPrefs.SetInt ("startRace", 1);
		ObscuredPrefs.SetInt ("track", 2);
		Race ();
		Engine.Frame (0.02f);
		Assert.Equal ("load", Application.loadedLevelName);
	}

	[Fact]
	public void SlowerFinishKeepsTheBestTime () {
		ObscuredPrefs.SetInt ("stage1trace1time", 5);
		var level = StartedRace ();
		// Ten one-second frames give a 10-second run, shown as 00:10, which is slower than the
		// stored 5.
		Frames (10, 1f);
		Finish (level);
		Assert.Equal (5, ObscuredPrefs.GetInt ("stage1trace1time"));
		Assert.Equal ("00:10", level.timeRaceVictory.text);
	}

	[Fact]
	public void TrackOpensAfterTheOneBeforeAndStageTwoAfterStageOnesLast () {
		ObscuredPrefs.SetBool ("stage1trace1complete", true);
		ObscuredPrefs.SetBool ("stage1trace3complete", true);
		var menu = Menu ();
		Engine.Frame (0.02f);
		// With tracks 1 and 3 of stage 1 complete, stage 1's second entry and stage 2's first are
		// expected open, while stage 2's second stays closed.
		Assert.True (menu.stage1[1].readyToRace.activeSelf && !menu.stage1[1].closeImage.activeSelf);
		Assert.True (menu.stage2[0].readyToRace.activeSelf && !menu.stage2[0].closeImage.activeSelf);
		Assert.True (menu.stage2[1].closeImage.activeSelf);
	}

	[Fact]
	public void AdsAreHeldBackBeforeTheServiceIsReadyOrWithNoAds () {
		Obj ("AdsManager").AddComponent<AdsManager> ();
		bool? ready = null;
		Messenger<bool>.AddListener ("videoReady", r => ready = r);
		Messenger<string>.Broadcast ("adsAction", "can show video");
		// No frame has run yet, so the reply must already be false.
		Assert.False (ready);
		Engine.Frame (0.02f);
		ObscuredPrefs.SetBool ("noAds", true);
		Messenger<string>.Broadcast ("adsAction", "show int");
		Assert.Empty (Advertisement.shown);
	}

	[Fact]
	public void SavedCarOutOfRangeGivesTheFirstAndTheTestGroundKeepsItsOwn () {
		GameObject chosen = null;
		Messenger<GameObject>.AddListener ("choseCar", c => chosen = c);
		// Index 12 is beyond the two cars built here, so the first car is expected.
		ObscuredPrefs.SetInt ("selectedCar", 12);
		ObscuredPrefs.SetInt ("poligonCar", 2);
		Level (Car ("car1"), Car ("car2"));
		Engine.Frame (0.02f);
		Assert.Equal ("car1", chosen.name);
		Engine.Clear ();
		// With the flag set, the saved poligonCar index 2 is expected to pick car2.
		Level (Car ("car1"), Car ("car2")).poligon = true;
		Engine.Frame (0.02f);
		Assert.Equal ("car2", chosen.name);
	}
}

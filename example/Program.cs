// The start: does the engine's part for a championship race from the menu, and prints what the
// game shows on the way.
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

var menu = Scenes.Menu ();
Engine.Frame (0.02f);
menu.SetTrace (1);
menu.BeginGame (1);
Console.WriteLine ("level asked for: " + Application.loadedLevelName);

Engine.Clear ();
var level = Scenes.Race ();
Scenes.Frames (30, 0.02f);
level.Begin ();
var track = level.listRace[0].GetComponent<TrackController> ();
for (int i = track.points.Length - 1; i >= 0; i--) {
	Scenes.Frames (5, 1f);
	Console.WriteLine ("timer: " + level.timerText.text);
	Scenes.Reach (track.points[i]);
}
Scenes.Frames (5, 1f);
Console.WriteLine ("timer: " + level.timerText.text);
Scenes.Reach (track.finish);
Console.WriteLine ("victory time: " + level.timeRaceVictory.text);
Console.WriteLine ("money: " + ObscuredPrefs.GetInt ("Many"));
Console.WriteLine ("best time: " + ObscuredPrefs.GetInt ("stage1trace1time") + " s");

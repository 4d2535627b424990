/*
 * Spawns the player's car when the scene starts and moves it to a respawn point on request. Start
 * sends analytics events, fixes the frame rate and time scale, and reads the stored car choice
 * from a separate key when poligon is set. It then instantiates that car prefab at a random
 * respawn transform and broadcasts it as "choseCar". RespWater depends on the car that Start
 * created.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;
using CodeStage.AntiCheat.ObscuredTypes;


public class LevelManager : MonoBehaviour {
	
	private GameObject RCCCanvas;
	
	public GameObject[] cars;
	
	private int selectedCar = 1;
	public Transform[] respawn;
	public bool poligon;
	private GameObject car;
	
	private void OnEnable () {
		Messenger.AddListener("respWater", RespWater);
	}
	
	private void OnDisable () {
		Messenger.RemoveListener("respWater", RespWater);
	}
	
	/// <summary>
	/// Picks one of the first five respawn transforms, since Range excludes 5, so respawn needs at
	/// least five entries.
	/// </summary>
	private void RespWater () {
		int spawnPoint = Random.Range (0, 5);
		
		car.transform.position = respawn[spawnPoint].transform.position;
		car.transform.rotation = respawn[spawnPoint].transform.rotation;
	}

	
	private void Start () {
		
		string eventName = "startGame";
		
		var eventData = new Dictionary<string, object>();
		
		eventData.Add("life", 0);
		
		// Initiate a standard Unity Analytics Event.
		Analytics.CustomEvent(eventName, eventData);
		
		Analytics.Transaction ("12345abcde", 0.99M, "USD", null, null);
		
		Gender playerGender = Gender.Female; // Gender is an enumeration.
		
		Analytics.SetUserGender(playerGender);
		
		int birthYear = 2014; // Next, we create an integer to represent the player's birth year.
		
		Analytics.SetUserBirthYear(birthYear);
		
		Application.targetFrameRate = 30;
		// Time scale is reset to 1 here because the job managers set it to 0 when a job ends.
		Time.timeScale = 1;
		
		if (!poligon) {
			if (!ObscuredPrefs.HasKey ("selectedCar")) {
				ObscuredPrefs.SetInt ("selectedCar", 1);
				ObscuredPrefs.Save ();
				selectedCar = 1;
				
			} else {
				selectedCar = ObscuredPrefs.GetInt ("selectedCar");
			}
			
		} else {
			if (!ObscuredPrefs.HasKey ("poligonCar")) {
				ObscuredPrefs.SetInt ("poligonCar", 1);
				ObscuredPrefs.Save ();
				selectedCar = 1;
				
			} else {
				selectedCar = ObscuredPrefs.GetInt ("poligonCar");
			}
		}
		

		
		// Stored choices are 1-based and clamped to 1..11 before indexing. A stored 12 falls back
		// to 1 and spawns cars[0], and the top value needs at least eleven prefabs.
		if (selectedCar < 1 || selectedCar > 11) {
			selectedCar = 1;
		}
		
		int curSpawnPoint = Random.Range (0, respawn.Length);
		
		car = (GameObject)Instantiate (cars[selectedCar - 1], respawn[curSpawnPoint].position, respawn[curSpawnPoint].rotation);
		
		Messenger<GameObject>.Broadcast ("choseCar", car);
	}
}

/*
 * Runs a timed delivery job. A "DeveleryBegin" message hides the other job markers, spawns the
 * finish prefab at a random point tagged "DeveleryPoint" and starts a countdown scaled by the
 * car's distance from it. Update counts down while startRace is set. Reaching the finish
 * ("develeryFinish") and running out of time both pause the game, broadcast a "resultJob" outcome
 * and call EndDevelery, which re-shows the markers and switches off the arrow, timer and quest
 * position. Start must run before a job begins, because it fills three of the marker arrays that
 * BeginDevelery hides and EndDevelery restores.
 */
using UnityEngine;

public class DeveleryManager : MonoBehaviour {

	private GameObject[] devBegin;
	private GameObject[] instBegin;
	private GameObject[] taxiBegin;
	private GameObject[] raceBegin;
	private GameObject[] devPoints;
	public GameObject finish;
	private GameObject beginPont;
	private float allTime;
	public bool startRace;
	public float timeMet = 1f;
	private GameObject car;

	private void OnEnable () {
		Messenger.AddListener("DeveleryBegin", BeginDevelery);
		Messenger.AddListener("develeryFinish", End);
		Messenger<GameObject>.AddListener ("develeryBeginPoint", BeginPoint);
	}

	private void OnDisable () {
		Messenger.RemoveListener("develeryFinish", End);
		Messenger.RemoveListener("DeveleryBegin", BeginDevelery);
		Messenger<GameObject>.RemoveListener ("develeryBeginPoint", BeginPoint);
	}

	/// <summary>
	/// On success the reward is the remaining time cut to whole seconds, times five. The cast
	/// applies before the multiply, so 7.8 s left gives 7 * 5 = 35.
	/// </summary>
	private void End () {

		Messenger <float, bool, int>.Broadcast ("resultJob", (int)allTime * 5, true, 0);

		startRace = false;
		// A time scale of zero freezes physics and every deltaTime-driven update until something
		// sets it back.
		Time.timeScale = 0f;
		Messenger<bool>.Broadcast ("showCarGUI", false);
		EndDevelery ();
	}
	
	private void Update () {
		if (startRace) {
			allTime -= Time.deltaTime; 
			// On timeout the result reports zero reward, false and code 1, and leftover objects
			// tagged "DeveleryFinish" are destroyed.
			if (allTime < 0f) {
				startRace = false;
				Messenger<bool>.Broadcast ("showCarGUI", false);
				Time.timeScale = 0f;

				Messenger <float, bool, int>.Broadcast ("resultJob", 0f, false, 1);

				EndDevelery ();

				GameObject[] finishJob = GameObject.FindGameObjectsWithTag ("DeveleryFinish");
				foreach (GameObject obj in finishJob) {
					Destroy(obj);
				}
			}
		}
	}

	private void BeginPoint (GameObject bp) {
		beginPont = bp;
	}

	private void Start () {
		raceBegin = GameObject.FindGameObjectsWithTag ("raceToPoint");
		devBegin = GameObject.FindGameObjectsWithTag ("Develery");
		instBegin = GameObject.FindGameObjectsWithTag ("Instatiate");
	}

	private void BeginDevelery () {

		car = GameObject.FindGameObjectWithTag ("car");

		foreach (GameObject obj in raceBegin) {
			obj.SetActive (false);
		}
		
		foreach (GameObject obj in devBegin) {
			obj.SetActive (false);
		}
		
		foreach (GameObject obj in instBegin) {
			obj.SetActive (false);
		}
		
		// Taxi markers are looked up when the job starts rather than in Start, so the array holds
		// whichever taxi objects are active at that moment.
		taxiBegin = GameObject.FindGameObjectsWithTag ("Taxi");
		
		foreach (GameObject obj in taxiBegin) {
			obj.SetActive (false);
		}

		devPoints = GameObject.FindGameObjectsWithTag ("DeveleryPoint");
		// Random.Range with int bounds excludes the maximum, so the index stays in 0..Length-1. An
		// empty point list makes the array access throw.
		int pointIndex = Random.Range (0, devPoints.Length);
		GameObject finishJob = (GameObject)Instantiate (finish, devPoints[pointIndex].transform.position, devPoints[pointIndex].transform.rotation);
		float dist = Vector3.Distance (finishJob.transform.position, car.transform.position);
		// The allowed time grows with straight-line distance: a finish 120 units away with timeMet
		// 1 gives 120 seconds.
		allTime = dist * timeMet;
		startRace = true;

		Messenger<GameObject, bool>.Broadcast ("arrow", finishJob, true);
		Messenger<float, bool>.Broadcast ("timer", allTime, true);

		// The car's motion and drag are zeroed before it is lifted one unit and turned to face the
		// finish, so the job starts from rest, pointed at the target.
		car.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		car.GetComponent<Rigidbody>().velocity = Vector3.zero;
		car.GetComponent<Rigidbody>().angularDrag = 0f;
		car.GetComponent<Rigidbody>().drag = 0f;
		
		car.transform.position = new Vector3 (car.transform.position.x, car.transform.position.y + 1f, car.transform.position.z);
		car.transform.LookAt (finishJob.transform);
		
		Messenger<float, float, bool>.Broadcast ("posQuest", finishJob.transform.position.x, finishJob.transform.position.z, true);
	}

	/// <summary>
	/// Reverses BeginDevelery: broadcasts mute, re-activates every marker array that was hidden,
	/// sends the arrow, timer and quest position as off, and stops the car.
	/// </summary>
	private void EndDevelery () {
		Messenger<bool>.Broadcast ("mute", true);


		foreach (GameObject obj in raceBegin) {
			obj.SetActive (true);
		}
		
		foreach (GameObject obj in devBegin) {
			obj.SetActive (true);
		}
		
		foreach (GameObject obj in instBegin) {
			obj.SetActive (true);
		}

		foreach (GameObject obj in taxiBegin) {
			obj.SetActive (true);
		}

		Messenger<GameObject, bool>.Broadcast ("arrow", null, false);
		Messenger<float, bool>.Broadcast ("timer", 0f, false);
		
		car.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		car.GetComponent<Rigidbody>().velocity = Vector3.zero;
		car.GetComponent<Rigidbody>().angularDrag = 0f;
		car.GetComponent<Rigidbody>().drag = 0f;
		
		Messenger<float, float, bool>.Broadcast ("posQuest", 0, 0, false);
	}
}

/*
 * Runs a timed job variant of the delivery flow, driven by the "InstBegin", "InstFinish" and
 * "InstBeginPoint" messages. BeginDevelery hides all job markers, places a hidden copy of inst and
 * the finish prefab at the same random "InstPoint", and starts a distance-based countdown.
 * FixedUpdate checks whether the car is within 10 units of the finish. While it stays there,
 * Update runs a five-second hold timer shown by OnGUI, and when the hold expires the job completes
 * through "InstFinish". If the main countdown runs out first, the job fails. Both paths pause the
 * game and restore the markers through EndDevelery.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SmartLocalization {
	public class InstHardMan : MonoBehaviour {
		
		private List<SmartCultureInfo> availableLanguages;
		private LanguageManager langManager;
		
		private GameObject[] devBegin;
		private GameObject[] instBegin;
		private GameObject[] taxiBegin;
		private GameObject[] raceBegin;
		private GameObject[] devPoints;
		public GameObject finish;
		public GameObject inst;
		private GameObject beginPont;
		private float allTime;
		private bool startRace;
		public float timeMet = 1f;
		private GameObject car;
		private float timeInst = 5f;
		private GameObject finishJob;
		private GameObject instHard;
		private bool instHardGo;
		/// <summary>
		/// Scale factor for the wait label's font, set from the screen width.
		/// </summary>
		private float coofSizeFont = 1f;
		public GUIStyle stlWait;
		
		private void SetFontSize () {
			int fw = Screen.width;
			
			if (fw <= 480) {
				coofSizeFont = 1f;
				
			} else if (fw <= 854) {
				coofSizeFont = 1.3f;
				
			} else if (fw <= 1024) {
				coofSizeFont = 1.9f;
				
			} else if (fw <= 1280) {
				coofSizeFont = 2.3f;
				
			} else if (fw <= 1920) {
				coofSizeFont = 3.6f;
				
			} else {
				coofSizeFont = 4f;
			}

			// The factor ends up as screen width divided by 480: a 1280-pixel screen gives about
			// 2.67.
			coofSizeFont = fw/480f;
			
			GetFontSize (stlWait);
		}
		
		/// <summary>
		/// Multiplies the style's current size, so each call compounds the scaling. Start reaches
		/// it once, through SetFontSize.
		/// </summary>
		private void GetFontSize (GUIStyle stl) {
			stl.fontSize = (int)(stl.fontSize * coofSizeFont);
		}
		
		private void OnEnable () {
			Messenger.AddListener("InstBegin", BeginDevelery);
			Messenger.AddListener("InstFinish", End);
			Messenger<GameObject>.AddListener ("InstBeginPoint", BeginPoint);
		}
		
		private void OnDisable () {
			Messenger.RemoveListener("InstBegin", BeginDevelery);
			Messenger.RemoveListener("InstFinish", End);
			Messenger<GameObject>.RemoveListener ("InstBeginPoint", BeginPoint);
		}
		
		/// <summary>
		/// On success the reward is the remaining whole seconds times five. The finish marker is
		/// destroyed and the object spawned from inst is activated at that spot before the markers
		/// are restored.
		/// </summary>
		private void End () {
			
			Messenger <float, bool, int>.Broadcast ("resultJob", (int)allTime * 5, true, 0);

			startRace = false;
			Time.timeScale = 0f;
			Messenger<bool>.Broadcast ("showCarGUI", false);
			
			Destroy (finishJob);
			instHard.SetActive (true);
			
			EndDevelery ();
		}
		
		/// <summary>
		/// Leaving the 10-unit radius resets the hold timer to five seconds, so the car must stay
		/// near the finish for the whole hold.
		/// </summary>
		private void FixedUpdate () {
			if (startRace) {
				if (Vector3.Distance(finishJob.transform.position, car.transform.position) < 10) {
					instHardGo = true;
					
				} else {
					timeInst = 5;
					instHardGo = false;
				}
			}
		}
		
		/// <summary>
		/// While the hold runs, shows the localized "jobInstWait" text and, below it, the whole
		/// seconds left, both drawn with stlWait.
		/// </summary>
		private void OnGUI () {
			if (instHardGo) {
				GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.2f, Screen.width * 0.8f, Screen.height * 0.3f), langManager.GetTextValue ("jobInstWait"), stlWait);
				// The int cast truncates, so 4.7 s shows as 4.
				GUI.Box(new Rect(Screen.width * 0.3f, Screen.height * 0.5f, Screen.width * 0.4f, Screen.height * 0.2f), string.Empty + (int)timeInst, stlWait);
			}
		}
		
		private void Update () {
			
			if (instHardGo) {
				timeInst -= Time.deltaTime; 
				// Completion goes through the "InstFinish" message so that End, subscribed in
				// OnEnable, handles the reward and cleanup. Objects tagged "InstFinish" are
				// removed afterwards.
				if (timeInst < 0f) {
					instHardGo = false;
					Messenger.Broadcast ("InstFinish");
					
					GameObject[] finishJob = GameObject.FindGameObjectsWithTag ("InstFinish");
					foreach (GameObject obj in finishJob) {
						Destroy (obj);
					}
				}
			}
			
			if (startRace) {
				allTime -= Time.deltaTime; 
				// On timeout the result carries zero reward, false and code 1, any hold in
				// progress is cancelled, and objects tagged "InstFinish" are destroyed.
				if (allTime < 0f) {
					startRace = false;
					Messenger<bool>.Broadcast ("showCarGUI", false);
					Time.timeScale = 0f;
					
					Messenger <float, bool, int>.Broadcast ("resultJob", 0f, false, 1);
					
					EndDevelery ();
					
					instHardGo = false;
					
					GameObject[] finishJob = GameObject.FindGameObjectsWithTag ("InstFinish");
					foreach (GameObject obj in finishJob) {
						Destroy (obj);
					}
				}
			}
		}
		
		private void BeginPoint (GameObject bp) {
			beginPont = bp;
		}
		
		private void Start () {
			langManager = LanguageManager.Instance;
			// The language is set to "ru" before OnGUI fetches any text.
			langManager.ChangeLanguage ("ru");

			SetFontSize ();
		}
		
		private void BeginDevelery () {
			
			car = GameObject.FindGameObjectWithTag ("car");
			
			// Every marker array is found again at each job start. Only active objects are found,
			// so each array lists what was visible at that moment.
			raceBegin = GameObject.FindGameObjectsWithTag ("raceToPoint");
			foreach (GameObject obj in raceBegin) {
				obj.SetActive (false);
			}
			
			devBegin = GameObject.FindGameObjectsWithTag ("Develery");
			foreach (GameObject obj in devBegin) {
				obj.SetActive (false);
			}
			
			instBegin = GameObject.FindGameObjectsWithTag ("Instatiate");
			
			foreach (GameObject obj in instBegin) {
				obj.SetActive (false);
			}
			
			taxiBegin = GameObject.FindGameObjectsWithTag ("Taxi");
			
			foreach (GameObject obj in taxiBegin) {
				obj.SetActive (false);
			}
			
			devPoints = GameObject.FindGameObjectsWithTag ("InstPoint");
			
			
			int pointIndex = Random.Range (0, devPoints.Length);
			// The inst object is created inactive at the finish spot and is only enabled by End on
			// success.
			instHard = (GameObject)Instantiate (inst, devPoints[pointIndex].transform.position, devPoints[pointIndex].transform.rotation);
			instHard.SetActive (false);
			finishJob = (GameObject)Instantiate (finish, devPoints[pointIndex].transform.position, devPoints[pointIndex].transform.rotation);
			float dist = Vector3.Distance (finishJob.transform.position, car.transform.position);
			// A finish 80 units away with timeMet 1 gives 80 seconds.
			allTime = dist * timeMet;
			startRace = true;
			
			Messenger<GameObject, bool>.Broadcast ("arrow", finishJob, true);
			Messenger<float, bool>.Broadcast ("timer", allTime, true);
			
			car.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			car.GetComponent<Rigidbody>().velocity = Vector3.zero;
			car.GetComponent<Rigidbody>().angularDrag = 0f;
			car.GetComponent<Rigidbody>().drag = 0f;
			
			car.transform.position = new Vector3 (car.transform.position.x, car.transform.position.y + 1f, car.transform.position.z);
			car.transform.LookAt (finishJob.transform);
			
			Messenger<float, float, bool>.Broadcast ("posQuest", finishJob.transform.position.x, finishJob.transform.position.z, true);
		}
		
		/// <summary>
		/// Reverses BeginDevelery: broadcasts mute, re-activates the hidden markers, turns off the
		/// arrow, timer and quest marker, and stops the car.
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
}

/*
 * Drives one track's checkpoints. StartRace arms a half-second delay; when it elapses, Update
 * calls StartR once. StartR hides all points and the finish, gives ChampionsLevelController the
 * race time, registers this track as the instance, resets the car at the respawn point and reveals
 * the last point. Each CollisionPoint plays a sound and reveals the next point, walking the array
 * from its end toward index 0, and then the finish.
 */
using UnityEngine;

public class TrackController : MonoBehaviour {

	public Transform respawn;
	public GameObject finish;
	public GameObject[] points;
	private int countPoints;

	public static TrackController instance;
	private bool go;
	public float timeRace=70;
	private float timer=0.5f;
	public AudioClip aC;
	// Use this for initialization
	public void StartRace()
	{
		countPoints = 0;
		timer = 0.5f;
		go = true;

	}

	public void CollisionPoint () 
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (aC);
		countPoints+=1;
		if (countPoints < points.Length) 
		{


			// With 5 points, the first hit makes countPoints 1 and shows index 3.
			points[(points.Length-1) - countPoints].SetActive(true);
			RCCCarControllerV2.instance.Arrow(points[(points.Length-1) - countPoints],true);

			}
		else
		{
			finish.SetActive(true);
			RCCCarControllerV2.instance.Arrow(finish,true);
		}
		
	}

	void Update () 
	{
		if (go && timer > 0) 
			timer -= Time.deltaTime;
		else if (timer < 0 && go) {
			StartR ();
			go = false;
		}
	}

	private void StartR()
	{
		finish.SetActive(false);
		foreach (GameObject item in points) 
		{
			item.SetActive (false);
		}
		ChampionsLevelController.instance.timerRace =timeRace;
		instance = this;

		points [points.Length-1].SetActive (true);

		RCCCarControllerV2.instance.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		RCCCarControllerV2.instance.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		RCCCarControllerV2.instance.gameObject.SetActive (false);
		RCCCarControllerV2.instance.gameObject.transform.position = this.respawn.position;
		RCCCarControllerV2.instance.gameObject.transform.rotation = this.respawn.rotation;
		RCCCarControllerV2.instance.gameObject.SetActive (true);
		
		RCCCarControllerV2.instance.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		RCCCarControllerV2.instance.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		RCCCarControllerV2.instance.Arrow (points [points.Length - 1], true);
	}
}

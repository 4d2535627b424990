/*
 * When a collider tagged car enters, it hides this trigger and either reports a checkpoint or ends
 * the race as a win.
 */
using UnityEngine;

public class pointController : MonoBehaviour {

	public bool isFinish;
	void OnTriggerEnter(Collider other) 
	{
		Debug.Log (other.tag);
		if (other.tag == "car") {
			if(isFinish){
				this.gameObject.SetActive(false);
				ChampionsLevelController.instance.End(true);
			}else{
				TrackController.instance.CollisionPoint ();
				this.gameObject.SetActive(false);
			}
		}
	}
	}

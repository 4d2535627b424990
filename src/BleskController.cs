/*
 * Makes an Image pulse through its alpha. After a random delay it fades in over timeBlesk seconds
 * and fades out the same way. It then waits a random pause before fading in again.
 */
using UnityEngine;
using UnityEngine.UI;

public class BleskController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		image = this.GetComponent<Image> ();
		color = image.color;
		timeStop = Random.Range (0.1f, 2);
	}
	
	// Update is called once per frame

private	bool Up = true;
private	bool Down;
private	Color color;
private	Image image;
public	float timeBlesk=2;
private float timeStop;
private float timer;
private float timerRandomStop=-1;
	void Update () {
		if (timeStop >= 0) {
			timeStop -= Time.deltaTime;
			color.a = 0;
		}else{
		if (Up && timer < timeBlesk && timerRandomStop<0 ) {
			timer += Time.deltaTime;
		} else if (timer > timeBlesk) {
			Up = false;
			Down = true;
		}
		
		if (timerRandomStop>0) {
			timerRandomStop-=Time.deltaTime;
		}
		if (Down && timer > 0) {
			timer -= Time.deltaTime;
		} else if (Down) {
			Up = true;
			Down = false;
			timerRandomStop=Random.Range(0.1f,2);
		}
		// Alpha is timer divided by timeBlesk, so with timeBlesk 2 and timer 1 the alpha is 0.5.
		color.a = (1 / timeBlesk) * timer;
		}
		image.color = color;
	}
}

/*
 * Turns holding a UI element into an input that ramps up while pressed and down when released,
 * changing by sensitivity per second.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public float input;
	public float sensitivity = 3f;

	bool pressing = false;

	// Pointer Down.
	public void OnPointerDown (PointerEventData eventData) {

		pressing = true;

	}

	// Pointer Up.
	public void OnPointerUp (PointerEventData eventData) {

		pressing = false;

	}

	// Update.
	void Update () {
	
		if (pressing)
			input += Time.deltaTime * sensitivity;
		else
			input -= Time.deltaTime * sensitivity;

		// Clamped to the range 0 to 1; at sensitivity 3 a full ramp takes about 0.33 s.
		if (input < 0f)
			input = 0f;
		if (input > 1f)
			input = 1f;
	
	}

}

using UnityEngine;

/// <summary>
/// The learning hints of a level; a championship race hides its window.
/// </summary>
public class LernController : MonoBehaviour {

	public GameObject window;
}

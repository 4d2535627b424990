using UnityEngine;

/// <summary>
/// The menu scene's state: the money and tickets it shows, and the level that Loading opens.
/// </summary>
public class menuGUI : MonoBehaviour {

	public static menuGUI instance;
	public int ticket;
	public int many;
	public string nameLevel;

	void Awake () {
		instance = this;
	}

	public void Loading () {
		Application.LoadLevel (nameLevel);
	}
}

/*
 * Each time it is enabled, shows the lock overlay for maps 2 and 3 unless the saved map2Open or
 * map3Open flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class CloseLevelManager : MonoBehaviour {
	public GameObject map2Close;
	public GameObject map3Close;
	void OnEnable () {
	map2Close.SetActive(!ObscuredPrefs.GetBool("map2Open",false));
	map3Close.SetActive(!ObscuredPrefs.GetBool("map3Open",false));



	}
	// Update is called once per frame
	void Update () {
		
	}
}

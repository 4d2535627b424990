/*
 * Acts as a loading screen: Start applies the stored quality setting and then loads the "menu"
 * scene asynchronously. SetQuality maps the saved 1-3 preference to a Unity quality level. It also
 * writes default bloom and shadow flags if they were never saved.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadMenu : MonoBehaviour {
	
	public GUIStyle stlLogo;
	public GUIStyle stlBlack;
	
	private void Start () {
		SetLevelQulity ();
		StartCoroutine ("launchLevel");
	}
	
	private void OnGUI () {
	}

	private IEnumerator launchLevel () {
		AsyncOperation async = Application.LoadLevelAsync ("menu");
		while (!async.isDone) {
			yield return true;
		}
	}
	
	private void SetLevelQulity () {
		SetQuality (2, false, true);
	}
	
	private void SetQuality (int qa, bool bl, bool shad) {
		
		int quality = ObscuredPrefs.GetInt ("quality", qa);
		
		if (!ObscuredPrefs.HasKey ("quality")) {
			ObscuredPrefs.SetInt ("quality", 2);
			quality = 2;
		}
		
		int set = 1;
		
		// Preference 1 maps to level 0, 2 maps to 2 and 3 maps to 5. Any other stored value falls
		// through to level 1.
		if (quality == 1) {
			set = 0;
			
			
		} else if (quality == 2) {
			set = 2;
			
			
		} else if (quality == 3) {
			set = 5;
			
			
		}
		
		QualitySettings.SetQualityLevel (set, false);
		
		if (!ObscuredPrefs.HasKey ("bloom")) {
			ObscuredPrefs.SetBool ("bloom", bl);
		}
		
		if (!ObscuredPrefs.HasKey ("shadows")) {
			ObscuredPrefs.SetBool ("shadows", shad);
		}
	}
}

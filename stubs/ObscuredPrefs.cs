// Replacement for CodeStage.AntiCheat's ObscuredPrefs (an outside asset no registry serves): the
// saved game values, kept through the PlayerPrefs stand-in without obscuring them.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes {
	public static class ObscuredPrefs {
		public static int GetInt (string key, int defaultValue = 0) => PlayerPrefs.GetInt (key, defaultValue);
		public static void SetInt (string key, int value) => PlayerPrefs.SetInt (key, value);
		public static bool GetBool (string key, bool defaultValue) => PlayerPrefs.GetInt (key, defaultValue ? 1 : 0) != 0;
		public static void SetBool (string key, bool value) => PlayerPrefs.SetInt (key, value ? 1 : 0);
		public static bool HasKey (string key) => PlayerPrefs.HasKey (key);
		public static void Save () => PlayerPrefs.Save ();
	}
}

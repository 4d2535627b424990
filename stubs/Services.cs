// Plain stand-ins for the outside services and assets that no registry serves; each keeps and
// prints what it is sent, for the engine's part to read.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Stand-in for the Google Analytics service.</summary>
public class GoogleAnalyticsV3 : MonoBehaviour {
	public static GoogleAnalyticsV3 instance;
	public readonly List<string> hits = new List<string> ();

	void Awake () {
		instance = this;
	}

	public void StartSession () => Keep ("session start");

	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value) =>
		Keep (eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);

	void Keep (string hit) {
		hits.Add (hit);
		Console.WriteLine ("analytics: " + hit);
	}
}

/// <summary>Stand-in for the car physics asset: the car's controller and its arrow to the next target.</summary>
public class RCCCarControllerV2 : MonoBehaviour {
	public static RCCCarControllerV2 instance;
	public float motorInput;
	public GameObject arrowTarget;
	public bool arrowShown;

	void Awake () {
		instance = this;
	}

	public void Arrow (GameObject target, bool show) {
		arrowTarget = target;
		arrowShown = show;
	}
}

/// <summary>Stand-in for a menu motion asset; only a field's type.</summary>
public class EMOpenCloseMotion : MonoBehaviour { }

namespace UnityEngine.Advertisements {
	/// <summary>Stand-in for the ad service: ready once initialized, and every ad shown ends with <c>result</c>.</summary>
	public static class Advertisement {
		public static bool isSupported => true;
		public static bool isInitialized;
		public static ShowResult result = ShowResult.Finished;
		public static readonly List<string> shown = new List<string> ();

		public static void Initialize (string gameId, bool testMode) => isInitialized = true;

		public static bool IsReady () => isInitialized;

		public static void Show (string zoneId, ShowOptions options) {
			shown.Add (zoneId);
			Console.WriteLine ("ad shown: " + zoneId);
			options.resultCallback (result);
		}
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public enum ShowResult { Failed, Skipped, Finished }
}

namespace UnityEngine.Analytics {
	public enum Gender { Male, Female, Unknown }

	/// <summary>Stand-in for the analytics service.</summary>
	public static class Analytics {
		public static readonly List<string> sent = new List<string> ();

		static void Keep (string what) {
			sent.Add (what);
			Console.WriteLine ("analytics: " + what);
		}

		public static void CustomEvent (string customEventName, IDictionary<string, object> eventData) =>
			Keep (customEventName + " " + string.Join (",", eventData));

		public static void Transaction (string productId, decimal amount, string currency, string receiptPurchaseData, string signature) =>
			Keep ("transaction " + productId + " " + amount + " " + currency);

		public static void SetUserGender (Gender gender) => Keep ("gender " + gender);

		public static void SetUserBirthYear (int birthYear) => Keep ("birth year " + birthYear);
	}
}

namespace UnityEngine.Purchasing {
	/// <summary>
	/// Stand-in for the Google Play store: it answers unpaid; only a test's own call, setting pays,
	/// makes it pay.
	/// </summary>
	public static class GooglePlayStore {
		public static bool connected;
		public static bool pays;

		public static void Connect () => connected = true;

		public static bool Buy (string productId) {
			Console.WriteLine ("store: " + productId + (connected && pays ? " paid" : " unpaid"));
			return connected && pays;
		}
	}
}

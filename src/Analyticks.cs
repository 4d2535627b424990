/*
 * Starts a Google Analytics session once, when the component starts.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


	
	public class Analyticks : MonoBehaviour {
		
		void Start () {
			GoogleAnalyticsV3.instance.StartSession();
		}
		void Update () 
		{
			
		}
	}

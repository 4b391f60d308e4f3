using UnityEngine;
using ChartboostSDK;

public class ChartboostAdCall : MonoBehaviour {



	// Use this for initialization
	void Start () {
		// Runs on each scene load, caching and then showing an interstitial.
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.showInterstitial(CBLocation.Default);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

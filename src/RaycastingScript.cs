using UnityEngine;
using ChartboostSDK;

public class RaycastingScript : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public GameObject pausemenu;
	public GameObject pauseb;
	/// <summary>
	/// Static, so the piece and the timer read it. It also survives scene loads, which is why every
	/// navigating button, and the piece's Start, resets it.
	/// </summary>
	public static bool ispause;
	
	// Update is called once per frame
	void Update () {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			
		}
		if (Input.GetMouseButtonUp (0) && hit.collider != null) 
		{
			if(hit.collider.name == "Pause")
			{
				ispause = true;
				pausemenu.SetActive(true);
				pauseb.SetActive(false);
				Chartboost.cacheInterstitial (CBLocation.Default);
				Chartboost.showInterstitial(CBLocation.Default);
				
				
			}
			if (hit.collider.name =="Resume")
			{
				ispause = false;
				pausemenu.SetActive(false);
				pauseb.SetActive(true);
			}
			if (hit.collider.name =="Retry")
			{
				ispause = false;
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			if (hit.collider.name =="Mainmenu"){
				ispause = false;
				Application.LoadLevel("Menu");
				AdController.initAdWithSectionId( "YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY );
				AdController.loadAd();
				
			}
			if (hit.collider.name == "Next")
			{
				AdController.initAdWithSectionId( "YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY );
				AdController.loadAd();
				ispause = false;
				// Next loads the following build index, so stages must sit in build order.
				Application.LoadLevel(Application.loadedLevel+1);
			}

			
			
			
		}
		// Escape opens the pause menu like the Pause button, but without an ad.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ispause = true;
			pausemenu.SetActive(true);
			pauseb.SetActive(false);
		}
	}
}

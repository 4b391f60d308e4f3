/*
 * Runs the main menu by casting a ray from the pointer into the 3D scene each frame. Pressing
 * greys the hit sprite and releasing whitens it. On release it acts by the collider's name: it
 * loads level select, opens more apps, or opens a store page.
 */
using UnityEngine;
using ChartboostSDK;

public class MenuScript : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	
	// Update is called once per frame
	void Update () {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			
			
			
			// Release is checked before press, so if both land in one frame the sprite ends grey.
			if (Input.GetMouseButtonUp (0)) {
				ButtonSelector(hit.collider.name,false);
				if(hit.collider.name == "Play")
				{	
					Application.LoadLevel("Selectlevel");
					AdController.initAdWithSectionId( "YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY );
					AdController.loadAd();
				}
				if(hit.collider.name == "More")
				{
					Chartboost.showMoreApps(CBLocation.Default);
					Chartboost.cacheMoreApps(CBLocation.Default);
				}
				if(hit.collider.name == "Rate")
					Application.OpenURL("market://details?id=com.example.tiltmaze");
				
				
					
				
			}
			
			if (Input.GetMouseButtonDown (0)) {
				ButtonSelector(hit.collider.name,true);
			}
			
			
			
			
		}
		
	}
	
	
	
	
	
	void ButtonSelector(string buttonName , bool pressed )
	{
		
		SpriteRenderer select = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		
		if(pressed == true)
		{
			select.color = Color.gray;
		}
		else
		{
			select.color = Color.white;
		}
		
		
		
	}
}

/*
 * Runs level select. On start it whitens each level button up to the stored index and enables its
 * collider. Each frame it raycasts from the pointer and greys a pressed sprite. On release it
 * loads "Stage" plus the name of a Levels-tagged button. Escape or the back button returns to the
 * menu.
 */
using UnityEngine;

public class Selectlevel : MonoBehaviour {
	
	public GameObject[] levels;
	Ray ray;
	RaycastHit hit;
	
	
	void Start()
	{
		int openlevel = PlayerPrefs.GetInt("opl");
		
		
		// The bound is inclusive: with 2 stored, entries 0, 1 and 2 are enabled, and a missing key
		// still opens entry 0.
		for (int i = 0; i <= openlevel ; i++)
		{
			levels[i].GetComponent<SpriteRenderer>().color = Color.white;
			levels[i].GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
					{
						Application.LoadLevel("Menu");
						AdController.initAdWithSectionId( "YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY );
						AdController.loadAd();
					}
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			
			
			
			if (Input.GetMouseButtonUp (0)) {
				if(hit.collider.tag == "Levels")
					{
						ButtonSelector(hit.collider.name,false);
						// A button named 4 loads the scene Stage4.
						string levelname = "Stage"+hit.collider.name;
						Application.LoadLevel(levelname);
									
					}
				if (hit.collider.name == "back")
				{
						ButtonSelector(hit.collider.name,false);
						AdController.initAdWithSectionId( "YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY );
						AdController.loadAd();
						Application.LoadLevel("Menu");
				}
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

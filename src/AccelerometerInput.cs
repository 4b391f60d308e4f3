/*
 * Moves the body each frame by twice the device tilt on x and y, but holds back any component that
 * would push into a wall it is touching. The collision callbacks keep one flag per wall side, set
 * from the other collider's tag, and Update reads them. Start clears the shared static pause flag.
 * Update does nothing while that flag is set. Reaching the Destination trigger hides the body,
 * sets the pause flag, shows the completion view and stores the highest finished scene index under
 * "opl".
 */
using UnityEngine;



public class AccelerometerInput : MonoBehaviour {
		private float x = 0.0f;
		private float y = 0.0f;
		/// <summary>
		/// Each flag is true while the body touches a collider with the matching tag; Update reads
		/// them to block tilt that would push further into that side.
		/// </summary>
		public bool isdown;
		public bool isright;
		public bool isup;
		public bool isleft;
		public GameObject completeview;

		
		
		

	
	void Start () {
		isdown = false;
		isright = false;
		isup = false;
		isleft = false;
		RaycastingScript.ispause = false;
	}
	
	
	
	void Update () {
		if (RaycastingScript.ispause == false)
		{
			

			// The two-wall branches are tested before the one-wall ones, so in a corner only
			// components pointing away from both walls pass.
			if(isup == true && isright == true)
			{
				// Against the up and right walls only non-positive components pass. With tilt x
				// 0.3 and y -0.2, the first test fails on x 0.6, the second passes and the body
				// moves -0.4 on y only; with both components positive it stays put.
				if (Input.acceleration.y*2 <= 0 && Input.acceleration.x*2 <= 0)
				{
					transform.Translate(Input.acceleration.x*2,Input.acceleration.y*2,0);
				} 
				else if (Input.acceleration.y*2 <= 0 ) 
				{
					transform.Translate(0,Input.acceleration.y*2,0); 
				}
				else if(Input.acceleration.x*2 <= 0)
				{
					transform.Translate(Input.acceleration.x*2,0,0);
				}
			}
			else if(isup == true && isleft == true)
			{
				if (Input.acceleration.y*2 <= 0 && Input.acceleration.x*2 >= 0)
				{
					transform.Translate(Input.acceleration.x*2,Input.acceleration.y*2,0);
				}
				else if (Input.acceleration.y*2 <=0 )
				{
					transform.Translate(0,Input.acceleration.y*2,0);
				}
				else if(Input.acceleration.x*2 >= 0)
				{
					transform.Translate(Input.acceleration.x*2,0,0);
				}
			}
			else if(isdown == true && isleft == true)
			{
				if (Input.acceleration.y*2 >= 0 && Input.acceleration.x*2 >= 0)
				{
					transform.Translate(Input.acceleration.x*2,Input.acceleration.y*2,0);
				}
				else if (Input.acceleration.y*2 >= 0 ) 
				{
					transform.Translate(0,Input.acceleration.y*2,0); 
				}
				else if(Input.acceleration.x*2 >= 0)
				{
					transform.Translate(Input.acceleration.x*2,0,0);
				}
			}
			else if(isdown == true && isright == true)
			{
				if (Input.acceleration.y*2 >= 0 && Input.acceleration.x*2 <= 0)
				{
					transform.Translate(Input.acceleration.x*2,Input.acceleration.y*2,0);
				} 
				else if (Input.acceleration.y*2 >= 0 ) 
				{
					transform.Translate(0,Input.acceleration.y*2,0); 
				}
				else if(Input.acceleration.x*2 <= 0)
				{
					transform.Translate(Input.acceleration.x*2,0,0);
				}
			}
			else if(isdown == true)
			{
				// With one wall touched, only the axis into it is filtered; the other axis is
				// applied every frame.
				if (Input.acceleration.y*2 >= 0 ) 
				{
					transform.Translate(0,Input.acceleration.y*2,0); 
				}
				
				transform.Translate(Input.acceleration.x*2,0,0);
			}
			else if(isup == true)
			{
				if (Input.acceleration.y*2 <= 0 ) 
				{
					transform.Translate(0,Input.acceleration.y*2,0); 
				}
				transform.Translate(Input.acceleration.x*2,0,0);
			}
			else if(isleft == true)
			{
				if (Input.acceleration.x*2 >= 0 ) 
				{
					transform.Translate(Input.acceleration.x*2,0,0);
				}
				transform.Translate(0,Input.acceleration.y*2,0); 
			}
			else if(isright == true)
			{
				if (Input.acceleration.x*2 <= 0 ) 
				{
					transform.Translate(Input.acceleration.x*2,0,0);
				}
				transform.Translate(0,Input.acceleration.y*2,0); 
			}
			else 
			{
				transform.Translate(Input.acceleration.x*2,Input.acceleration.y*2,0);
			}
			// Runs inside the pause check, so Escape reloads the scene only while play is running.
			if (Input.GetKeyDown(KeyCode.Escape)) 
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}

	
	
	/// <summary>
	/// Each tag is compared separately, so a contact sets at most the flag its tag names; untagged
	/// colliders change nothing.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other) {
		
		if (other.collider.tag == "down") {
			isdown = true;
		}
		if (other.collider.tag == "up") {
			isup = true;
		}
		if (other.collider.tag == "left") {
			isleft = true;
		}
		if (other.collider.tag == "right") {
			isright = true;		
		}
		
		
		
	}
	
	void OnCollisionExit2D(Collision2D other) {
		if (other.collider.tag == "down") {
			isdown = false;
		}
		if (other.collider.tag == "up") {
			isup = false;
		}
		if (other.collider.tag == "left") {
			isleft = false;
		}
		if (other.collider.tag == "right") {
			isright = false;		
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D other) {
				if (other.tag == "Destination") {
			this.gameObject.SetActive(false);
			RaycastingScript.ispause = true;
			completeview.SetActive(true);	
			// GetInt gives 0 for a missing key, so the first clear of any scene above index 0 is
			// stored. Finishing scene 3 with 2 stored writes 3, and replaying an earlier scene
			// keeps the higher value.
			if (PlayerPrefs.GetInt("opl") < Application.loadedLevel)
			{
				
				PlayerPrefs.SetInt("opl",Application.loadedLevel);
				
				
			}
						}
	}
	
	
		
		
	
	


}

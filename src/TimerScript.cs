/*
 * Counts down the time limit that the table holds for the loaded scene index, and only while the
 * shared pause flag is clear. It shows the time left as mm:ss; at zero it sets the pause flag and
 * shows the failure view.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {

	public TextMesh timetext;
	float[] timeForLevel;
	
	public float time ;
	public GameObject failedview;
	
	// Use this for initialization
	void Start () {
		 timeForLevel = new float[]{100,30,30,30,45,45,100,100,100,120};
		
		time = timeForLevel [Application.loadedLevel];
	}
	
	// Update is called once per frame
	void Update () {
		if (RaycastingScript.ispause == true)
		{
			

		}
		else
		{
			time -= Time.deltaTime; 
			// Truncated before splitting: 125.7 seconds shows 02:05.
			int mins = ((int)time) /60;
			int secs = ((int)time)%60;
			
			if (time > 0){		
			timetext.text = string.Format("{0:00}:{1:00}",mins,secs);
			
			
			}
			else {
				RaycastingScript.ispause = true;
				failedview.SetActive(true);
			}
		}
		
	}
}

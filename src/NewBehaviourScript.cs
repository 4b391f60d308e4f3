/*
 * Moves the body by smoothed tilt relative to the tilt at start. Each frame the offset eases
 * toward the live reading, is scaled by 10 and is clamped to ±0.2 units per axis.
 */
using UnityEngine;

	
	public class NewBehaviourScript : MonoBehaviour {
		
		
		Vector3 zeroAc ;
		Vector3 curAc ;
		
		
		float GetAxisH;
		float GetAxisV;
		
		float sensH = 10.0f;
		float sensV = 10.0f;
		float smooth = 0.5f;
		
		private void ResetAxes(){
			zeroAc = Input.acceleration;
			curAc = Vector3.zero;
		}
		
		// Use this for initialization
	
	void Start () {
		ResetAxes();
	}
	
	// Update is called once per frame
	void Update () {

		curAc = Vector3.Lerp(curAc ,Input.acceleration-zeroAc ,Time.deltaTime/smooth);
		GetAxisV = Mathf.Clamp (curAc.y * sensV, -0.2f, 0.2f);
		GetAxisH = Mathf.Clamp (curAc.x * sensH, -0.2f, 0.2f);

		transform.Translate(GetAxisH,GetAxisV,0);


	}
}

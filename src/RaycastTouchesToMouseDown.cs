using UnityEngine;

public class RaycastTouchesToMouseDown : MonoBehaviour
{
	/// <summary>
	/// Sometimes we want to capture the touch without a button, so we're simulating touch event with mouse events.
	/// We simply want to cast a ray from the touch position, to the camera, and simulate a mouse down on
	/// whatever object that ray hits.
	/// </summary>
	void Update () {
		//Create the RaycastHit. RaycastHit is a struct, not a class, so no need to append "new".		
		RaycastHit hit = new RaycastHit();
		
		//Loop through all the current touches that the device (iOS, Android, Windows Phone) is detecting. This works great with the iPhone.
		for (int i=0;i<Input.touchCount;i++){
			
			//We want to detect when a touch BEGINS, not when it continues to stay on the collider. This is important, because we still 
			//want the player to be able to tap on the ground and have it move the avatar, for example. If we don't call TouchPhase.Began
			//then we'll receive a message every frame that the avatar stays on the device, which is NOT what we want.
			if (Input.GetTouch(i).phase.Equals(TouchPhase.Began)) { 
			    
			    //Cast the ray from the camera out at the object, using the touch position as the point to cast the ray through.
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);				
				
				//Assuming it hits something, call OnMouseDown on the object it hits.
				if(Physics.Raycast(ray,out hit)) {
					hit.transform.gameObject.SendMessage("OnMouseDown");
					
					
					//Note: If you use multitouch, then your avatar can move around and pick up objects, or activate other things each time
					//a touch begins.
				}
			}
		}
	}
}

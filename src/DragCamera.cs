/*
 * Pans this object by the first touch's drag delta scaled by speed, then clamps its local position
 * to fixed bounds every frame.
 */
using UnityEngine;

public class DragCamera : MonoBehaviour {
	public int minX,maxX,minY,maxY;
	public float speed=0.01f;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {




		// A drag is allowed while either axis is inside its range, so one frame can move past a
		// bound before the clamps below pull it back.
		if ((transform.localPosition.x > -200 && transform.localPosition.x < 200) || (transform.localPosition.y > -350 && transform.localPosition.y < 350)) {
			
			
			if (Input.touchCount > 0) {
				
				if (Input.GetTouch (0).phase == TouchPhase.Moved) { 
					
					
					Vector2 delpos = Input.GetTouch (0).deltaPosition;
					transform.Translate (delpos.x * speed, delpos.y * speed, 0);
					
				} 
				
				
			}
			
		}
		// Each clamp resets to one unit inside the bound, for example an x of 230 becomes 199.
		if (transform.localPosition.x > 200) {
			transform.localPosition = new Vector2 (199, transform.localPosition.y);

		}
		if (transform.localPosition.x < -200) {
			transform.localPosition = new Vector2 (-199, transform.localPosition.y);
		}

		if(transform.localPosition.y<-160)transform.localPosition=new Vector2 (transform.localPosition.x,-159);
		if(transform.localPosition.y>160)transform.localPosition=new Vector2 (transform.localPosition.x,159);
	}
}

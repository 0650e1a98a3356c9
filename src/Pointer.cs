/*
 * Moves this crosshair by the first touch's drag delta scaled by speed. It aims gun at the
 * crosshair while x is strictly inside (minX, maxX) and clamps the local position into the bounds
 * every frame.
 */
using UnityEngine;

public class Pointer : MonoBehaviour {

	public GameObject gun;
	public int minX, maxX, minY, maxY;
	public float speed = 0.000001f;
	void Update ()
	{




		Vector2 delpos = Vector2.zero;

		// A drag is allowed while either axis is inside its range, so one frame can overshoot
		// before the clamps below.
		if ((transform.localPosition.x > minX && transform.localPosition.x < maxX) || (transform.localPosition.y > minY && transform.localPosition.y < maxY)) {
			if (Input.touchCount > 0) {
				
				if (Input.GetTouch (0).phase == TouchPhase.Moved) { 
					
					
					
					delpos = Input.GetTouch (0).deltaPosition;
					transform.Translate (delpos.x * speed, delpos.y * speed, 0);
					
				} 
				
				
			}
			
		}
		if (transform.localPosition.x > minX) {
			if (transform.localPosition.x < maxX) {
				gun.transform.LookAt (transform.position);
				// Fixed x and z angles replace the ones from LookAt, keeping only the y rotation
				// LookAt computed.
				gun.transform.localEulerAngles = new Vector3 (-77.78003f, gun.transform.localEulerAngles.y, 180);
			}

		}


		if (transform.localPosition.x > maxX) {
			// Each clamp resets to one unit inside the bound, for example with maxX 200 an x of
			// 215 becomes 199.
			transform.localPosition = new Vector2 (maxX - 1, transform.localPosition.y);

		}
		if (transform.localPosition.x < minX) {
			transform.localPosition = new Vector2 (minX + 1, transform.localPosition.y);
		}

		if (transform.localPosition.y < minY) {
			transform.localPosition = new Vector2 (transform.localPosition.x, minY + 1);
		}
		if (transform.localPosition.y > maxY) {
			transform.localPosition = new Vector2 (transform.localPosition.x, maxY - 1);
		}
	}
}

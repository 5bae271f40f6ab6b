/*
 * Moves vkhi toward a single touch and enables vukhi's collider only while a touch is tracked.
 */
using UnityEngine;

public class TouchControls : MonoBehaviour {
	Touch touch;
	public GameObject vkhi;
	public GameObject vukhi;
	public bool checktouch;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount == 1 && QuestionManager.checkques == false && QuestionManager.checkwg == false)
		{
			touch = Input.GetTouch(0);
			checktouch = true;
			// Screen pixels map to world units: the centre maps to (0.3, 0.3), and the corners to
			// -7.7..8.3 by -4.7..5.3.
			float x = -7.7f + 16*touch.position.x/Screen.width;
			float y = -4.7f + 10*touch.position.y/Screen.height;
			Vector3 vi = new Vector3(x,y,0);
			if(InGameUIControls.checkPause == false)
			{
				vkhi.gameObject.transform.position = Vector3.MoveTowards(vkhi.gameObject.transform.position,vi,35f*Time.deltaTime);
			}
		
		}
		// With no touch, vkhi snaps back to its rest point; two or more touches leave checktouch
		// as it was.
		if(Input.touchCount == 0)
		{
			vkhi.transform.position = new Vector3(-1.08f,-4.04f,0);
			checktouch = false;
		}
		if(checktouch == true)
		{
			vukhi.GetComponent<BoxCollider2D>().enabled = true;
		}
		if(checktouch == false)
		{
			vukhi.GetComponent<BoxCollider2D>().enabled = false;
		}
	
	}
}

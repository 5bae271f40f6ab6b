/*
 * Destroys this object once it leaves the Main Camera trigger, decrementing
 * InGameUIControls.tho_int.
 */
using UnityEngine;

public class ThoControls : MonoBehaviour {

	public void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.gameObject.name == "Main Camera")
		{
			InGameUIControls.tho_int--;
			Destroy(gameObject);
		}
	}
}

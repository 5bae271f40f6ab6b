using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
			StartCoroutine("CheckIfAlive");

	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true) {
			// The loop exits after its first wait, so the object is destroyed, or only deactivated
			// when OnlyDeactivate is set, 0.5 s after each enable.
			yield return new WaitForSeconds(0.5f);
			if(OnlyDeactivate)
				this.gameObject.SetActive(false);
			else
						Destroy(this.gameObject);
					
					break;
		}
	}
}

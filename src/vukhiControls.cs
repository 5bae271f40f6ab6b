/*
 * Reacts to hits on objects tagged boss: plays both sounds, plays the vukhi animation and spawns
 * eff at the target. Volumes come from the sound setting.
 */
using UnityEngine;
using System.Collections;

public class vukhiControls : MonoBehaviour {
	Animator ani;
	public GameObject eff;
	public AudioSource sound;
	public AudioSource soundattack;
	// Use this for initialization
	void Start () {
	
		ani = GetComponent<Animator>();
		sound.volume = PlayerPrefs.GetFloat("sound",1);
		soundattack.volume = PlayerPrefs.GetFloat("sound",1);
	}
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag == "boss")
		{
			soundattack.Play();
			sound.Play();
			ani.Play("vukhi");
			// Returns the animator to Start after 0.15 seconds.
			StartCoroutine(backToStart());
			Instantiate(eff,coll.transform.position,Quaternion.identity);

		}
	
	}
	IEnumerator backToStart()
	{
		yield return new WaitForSeconds(0.15f);
		ani.Play("Start");
	}
}

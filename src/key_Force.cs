/*
 * Shows 1/1 on txtkey1, waits two seconds, then flies toward the keytext object at 3 units per
 * second and destroys itself on arrival.
 */
using UnityEngine;
using UnityEngine.UI;

public class key_Force : MonoBehaviour {
	GameObject key;
	float time;
	GameObject  txtkey;
	// Use this for initialization
	void Start () {
		time = 2;
		key = GameObject.Find("keytext");
		txtkey = GameObject.Find("txtkey1");
		txtkey.GetComponent<Text>().text = "1/1";
	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		if(time <= 0)
		{
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,key.transform.position,3f*Time.deltaTime);
			// Exact equality works because MoveTowards lands exactly on the target.
			if(gameObject.transform.position == key.transform.position)
			{
				Destroy(gameObject);
			}
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

public class loaddingForce : MonoBehaviour {
	int time;
	public Text txt;
	// Use this for initialization
	void Start () {
		// Counts frames, not seconds; the dots cycle every 30 frames.
		time = 30;
	}
	
	// Update is called once per frame
	void Update () {
		if(time > 0)
			time --;
		if(time > 20)
		{
			txt.text = "Loading.";
		}
		// Frames where time is exactly 20 or 10 keep the previous text.
		if(time > 10 && time < 20)
		{
			txt.text = "Loading..";
		}
		if(time < 10 && time > 0)
		{
			txt.text = "Loading...";
		}
		if(time <= 0)
		{
			time = 30;
		}
	}
}

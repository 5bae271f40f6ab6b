/*
 * Handles the map screen: toggles the shop panel, applies the saved music volume (default 1), and
 * scrolls a ScrollRect while the left or right button is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapUIControls : MonoBehaviour {

	public GameObject panelLevel;
	public GameObject panelShop;
	float x;
	float x2;
	public AudioSource music;
	public ScrollRect col;
	bool checkleft;
	bool checkright;
	// Use this for initialization
	void Start ()
	{
		music.volume=PlayerPrefs.GetFloat("music",1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Steps 0.01 per frame, not per second, so a full sweep from 0 to 1 takes 100 frames.
		// Holding both buttons cancels out.
		if(checkleft==true)
		{
			if(col.horizontalNormalizedPosition<1f)
			{
				col.horizontalNormalizedPosition+=0.01f;
			}
		}
		if(checkright==true)
		{
			if(col.horizontalNormalizedPosition > 0f)
			{
				col.horizontalNormalizedPosition-=0.01f;
			}
		}
	}
	public void onClickShop(bool checkshop)
	{
		if(checkshop)
		{
			panelShop.SetActive(true);
		}
		if(!checkshop)
		{
			panelShop.SetActive(false);
		}
	}
	public void OnClickLeft(bool checkl)
	{
		checkleft=checkl;
		
	}
	public void OnClickRight(bool checkr)
	{
		checkright=checkr;
	}

}

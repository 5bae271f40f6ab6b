/*
 * Drives the start menu: play, settings, shop and exit panels, plus music and sound volumes. While
 * a panel is open, the menu animator is paused by setting its speed to 0. Closing the panel sets
 * the speed back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartUIControls : MonoBehaviour {
	public GameObject panelSetting;
	public GameObject panelExit;
	public GameObject panelMenu;
	public GameObject panelShop;
	public Slider musicValue;
	public Slider soundValue;
	public AudioSource musicque;

	private float width=1280f;
	private float height=800f;

	void Start () {
	
		// Forces a 1280:800 camera aspect.
		Camera.main.aspect = width / height;
		musicValue.value = PlayerPrefs.GetFloat("music",1);
		soundValue.value = PlayerPrefs.GetFloat("sound",1);
		musicque.volume = PlayerPrefs.GetFloat("music",1);
		// Restores normal time flow in case an earlier scene left it changed.
		Time.timeScale = 1;
	}
	void Update()
	{
		// Holding Escape opens the exit panel, every frame it is held.
		if(Input.GetKey(KeyCode.Escape))
		{
			panelExit.SetActive(true);
			panelMenu.GetComponent<Animator>().speed = 0;
		}
		// Music follows the slider live, but only onClickOkSetting saves it.
		musicque.volume = musicValue.value;
		
	}
	public void onClickPlay()
	{
		Application.LoadLevel("Maps");
	}
	public void onClickSetting(bool check)
	{
		if(check == true)
		{
			panelSetting.SetActive(true);
			panelMenu.GetComponent<Animator>().speed = 0;
		}
		if(check == false)
		{
			panelSetting.SetActive(false);
			panelMenu.GetComponent<Animator>().speed = 1;
		}
	}
	public void onClickOkSetting()
	{
		// The saved sound value sets the volumes in vukhiControls.
		PlayerPrefs.SetFloat("music",musicValue.value);
		PlayerPrefs.SetFloat("sound",soundValue.value);
		PlayerPrefs.Save();
		panelSetting.SetActive(false);
		panelMenu.GetComponent<Animator>().speed = 1;
	}
	public void onClickExit(bool check)
	{
		if(check == true)
		{
			panelExit.SetActive(true);
			panelMenu.GetComponent<Animator>().speed = 0;
		}
		if(check == false)
		{
			panelExit.SetActive(false);
			panelMenu.GetComponent<Animator>().speed = 1;
		}
	}
	public void onClickYesExit()
	{
		Application.Quit();
	}
	public void onClickShop(bool checkshop)
	{
		if(checkshop == true)
		{
			panelShop.SetActive(true);
			panelMenu.GetComponent<Animator>().speed = 0;
		}
		if(checkshop == false)
		{
			panelShop.SetActive(false);
			panelMenu.GetComponent<Animator>().speed = 1;
		}
	}

}

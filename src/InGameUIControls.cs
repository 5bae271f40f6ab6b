/*
 * Runs the in-game HUD: weapon choice, shop, pause, restart and home buttons, and a timed
 * weapon-panel animation. The static attack_int holds the selected weapon's saved damage, which a
 * weapon hit subtracts from boss health. Pausing and opening the shop set Time.timeScale to 0,
 * which halts all movement driven by deltaTime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class InGameUIControls : MonoBehaviour
{
	public GameObject panelShowVukhi;
	public bool checkShowVuKhi;
	string idlock;
	string idattack;
	int lockint;
	public static bool checkPause;
	public GameObject panelPause;
	public GameObject panelLoading;
	public GameObject panel_Shop;
	public Sprite[] vukhi;
	public GameObject VuKhi;
	/// <summary>
	/// Read by the boss on every weapon hit; set here from the saved idAttack value of the chosen
	/// weapon.
	/// </summary>
	public static int attack_int;
	public static int tho_int;
	public  List<GameObject> btvukhi = new List<GameObject>();

	
	void Start ()
	{
		tho_int=0;
		attack_int=PlayerPrefs.GetInt("idAttack0",5);
		btvukhi[0].GetComponent<Image>().enabled=true;
		VuKhi.GetComponent<SpriteRenderer>().sprite=vukhi[0];
		checkPause=false;
		panelLoading.SetActive(false);	
	}

	void Update ()
	{
		// Polls lock0 to lock4 every frame. GetInt returns 0 for a missing key, so only a stored 1
		// shows a button, and btvukhi needs five entries.
		for(int i=0;i<5;++i)
		{
			idlock="lock"+i;
			lockint=PlayerPrefs.GetInt(idlock);
			if(lockint==1)
			{
				btvukhi[i].GetComponent<Image>().enabled=true;
			}
			print(i+"lock"+lockint);
		}
		// Escape leaves for the Maps scene, with the loading panel shown first.
		if(Input.GetKey(KeyCode.Escape))
		{
			panelLoading.SetActive(true);
			Application.LoadLevel("Maps");
		}
	}
	public void onClickCheckVuKhi(int idvukhi)
	{
		idattack="idAttack"+idvukhi;
		// idvukhi must be a valid index into vukhi.
		VuKhi.GetComponent<SpriteRenderer>().sprite=vukhi[idvukhi];
		// A weapon with no saved value deals 5 damage, as weapon 0 does in Start.
		attack_int=PlayerPrefs.GetInt(idattack,5);
	}
	public void onClickShop(bool checkshop)
	{
		if(checkshop)
		{
			
			Time.timeScale = 0f;
			panel_Shop.SetActive(true);
		}
		if(!checkshop)
		{
			Time.timeScale = 1f;
			panel_Shop.SetActive(false);
		}
	}
	public void onClickPause(bool checkpause)
	{
		checkPause=checkpause;
		if(checkpause)
		{
			Time.timeScale = 0f;
			panelPause.SetActive(true);
		}
		if(!checkpause)
		{
			panelPause.SetActive(false);
			Time.timeScale = 1f;
		}
	}
	public void onClickReset()
	{
		checkPause=false;
		Time.timeScale=1f;
		Application.LoadLevel(Application.loadedLevel);
	}
	public void onClickHome()
	{
		checkPause=false;
		panelLoading.SetActive(true);
		Application.LoadLevel("StartGame");
		Time.timeScale=1f;
	}
	public void onClickVuKhi()
	{
		// The flag blocks a second run until the 3 s plus 0.65 s sequence ends.
		if(checkShowVuKhi==false)
		{
			StartCoroutine(showVuKhi());
			checkShowVuKhi=true;
		}
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so this sequence stalls while timeScale is 0.
	/// </summary>
	IEnumerator showVuKhi()
	{
		yield return new WaitForSeconds(0f);
		panelShowVukhi.GetComponent<Animator>().Play("BTSHOWVUKHI");
		yield return new WaitForSeconds(3f);
		panelShowVukhi.GetComponent<Animator>().Play("BTSHOWVUKHI1");
		yield return new WaitForSeconds(0.65f);
		panelShowVukhi.GetComponent<Animator>().Play("Close");
		checkShowVuKhi=false;
	}
}

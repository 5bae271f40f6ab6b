/*
 * Runs a five-slot shop for buying and upgrading items, kept in PlayerPrefs. Awake seeds default
 * prices and attacks on first run, then loads each slot's price, attack and owned flag into the
 * parallel lists and sets its buttons. A slot click stores its index in iditem. The buy and
 * upgrade popups then charge the shared gold balance for that slot, grow the stored cost and save
 * at once. Update re-reads gold every frame, so the display follows writes from other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShopManager : MonoBehaviour {
	/// <summary>
	/// iditem is the slot index that both purchase handlers act on; it starts at 0, so they target
	/// the first slot until onClickOnLockItem picks another.
	/// </summary>
	int iditem = 0,iditem2 = 0;
	public List<GameObject> bt = new List<GameObject>();
	public List<GameObject> btup = new List<GameObject>();
	public List<GameObject> imglock = new List<GameObject>();
	string idlock;
	string idgold;
	string idAttack;
	int gold,goldup,attackup,buy;
	public Text txtGold;
	public List<Text> txt = new List<Text>();
	public List<Text> txt2 = new List<Text>();
	/// <summary>
	/// Buy, UpGold and upAttack are indexed by slot and filled in slot order by Awake; Buy holds 1
	/// for an owned slot.
	/// </summary>
	public List<int> Buy = new List<int>();
	public List<int> UpGold = new List<int>();
	public List<int> upAttack = new List<int>();
	public GameObject buyimg,upgareimg,nomoney;

	private float width=1280f;
	private float height=800f;

	private void Awake()
	{
		// Locks the camera to a 1280:800 (1.6) aspect on every screen.
		Camera.main.aspect = width / height;
		gold = PlayerPrefs.GetInt("gold");
		// Slot 0 is always marked owned.
		PlayerPrefs.SetInt("lock0",1);
		// GetInt returns 0 for a missing key, so a zero price is treated as unset and replaced by
		// its default.
		if(PlayerPrefs.GetInt("idgold0") == 0)
		{
			PlayerPrefs.SetInt("idgold0",200);
		}
		if(PlayerPrefs.GetInt("idgold1") == 0)
		{
			PlayerPrefs.SetInt("idgold1",1000);
		}
		if(PlayerPrefs.GetInt("idgold2") == 0)
		{
			PlayerPrefs.SetInt("idgold2",2000);
		}
		if(PlayerPrefs.GetInt("idgold3") == 0)
		{
			PlayerPrefs.SetInt("idgold3",5000);
		}
		if(PlayerPrefs.GetInt("idgold4") == 0)
		{
			PlayerPrefs.SetInt("idgold4",10000);
		}
		// All five attack defaults depend on idAttack0 alone.
		if(PlayerPrefs.GetInt("idAttack0") == 0)
		{
			PlayerPrefs.SetInt("idAttack0",5);
			PlayerPrefs.SetInt("idAttack1",10);
			PlayerPrefs.SetInt("idAttack2",15);
			PlayerPrefs.SetInt("idAttack3",20);
			PlayerPrefs.SetInt("idAttack4",25);


		}
		PlayerPrefs.Save();

		// Each UI list needs at least five entries, or indexing throws.
		for(int i = 0;i<5;i++)
		{
			idlock = "lock"+i;
			idgold = "idgold"+i;
			idAttack = "idAttack"+i;
			goldup = PlayerPrefs.GetInt(idgold);
			buy = PlayerPrefs.GetInt(idlock);
			attackup = PlayerPrefs.GetInt (idAttack);
			txt[i].text = ""+ goldup;
			txt2[i].text = "Attack:" + attackup;
			upAttack.Add(attackup);
			UpGold.Add(goldup);
			Buy.Add(buy);
			// For owned slots the buy button and lock image are turned off and the upgrade button
			// is turned on.
			if(buy == 1)
			{
				bt[i].GetComponent<Button>().enabled = false;
				imglock[i].GetComponent<Image>().enabled = false;
				btup[i].GetComponent<Button>().enabled = true;

				txt[i].text =  ""+ goldup;
				txt2[i].text = "Attack:" + attackup;
			}
		}
	}
	private void Update()
	{
		gold = PlayerPrefs.GetInt("gold");
		txtGold.text = "" + gold;

	}
	public void onClickUpAttack()
	{
		// The upgrade cost is the slot's current UpGold value.
		if(gold >= UpGold [iditem])
		{
			gold = gold - UpGold[iditem];
			idAttack = "idAttack"+iditem;
			idgold = "idgold"+iditem;
			// Cost grows by 60% and attack by 40%, truncated: cost 320 becomes 512, attack 5
			// becomes 7.
			goldup = (int)(UpGold[iditem] + UpGold[iditem]*0.6);
			attackup =  (int) (upAttack[iditem] + upAttack[iditem]*0.4);
			txt[iditem].text =  ""+ goldup;
			txt2[iditem].text = "Attack:" + attackup;
			upAttack[iditem]= attackup;
			UpGold[iditem] = goldup;	
			txtGold.text = "" + gold;
			PlayerPrefs.SetInt("gold", gold);
			PlayerPrefs.SetInt (idgold, goldup);
			PlayerPrefs.SetInt(idAttack, attackup);
			PlayerPrefs.Save();
			upgareimg.SetActive(false);

		}
		else
		{
			// Without enough gold the upgrade popup closes and the no-money popup opens.
			upgareimg.SetActive(false);
			nomoney.SetActive(true);
		}
	}
	public void onClickOnLockItem(int id)
	{
		iditem = id;
	}
	public void onClickBuy()
	{
		buyimg.SetActive(true);
	}
	public void onClickUpgare()
	{
		upgareimg.SetActive(true);
	}
	public void no()
	{
		buyimg.SetActive(false);
		upgareimg.SetActive(false);
		nomoney.SetActive(false);
	}
	/// <summary>
	/// For slots 0 to 4 the argument is replaced by the default price of that slot.
	/// </summary>
	public void onClickOnLockItem1(int goldint)
	{
		
		if(iditem == 0)
		{
			goldint = 200;
			
		}
		if(iditem == 1)
		{
			goldint = 1000;
		}
		if(iditem == 2)
		{
			goldint = 2000;
		}
		if(iditem == 3)
		{
			goldint = 5000;
		}
		if(iditem == 4)
		{
			goldint = 10000;
		}
		// A slot already owned is left unchanged, and the buy popup stays open.
		if(Buy[iditem] != 1)
		{
			if(gold >= goldint)
			{
				gold = gold - goldint;

				idlock = "lock" +iditem;
				idgold = "idgold" + iditem;
				// The next upgrade costs 1.6 times the purchase price, so 1000 gives 1600; attack
				// is unchanged.
				goldup = (int)(goldint + goldint*0.6);
				bt[iditem].GetComponent<Button>().enabled = false;
				btup[iditem].GetComponent<Button>().enabled = true;
				imglock[iditem].GetComponent<Image>().enabled = false;
				txt[iditem].text = "" +goldup;
				txtGold.text = "" + gold;
				Buy[iditem] = 1;
				UpGold[iditem] = goldup;
				PlayerPrefs.SetInt("gold", gold);
				PlayerPrefs.SetInt(idgold, goldup);
				PlayerPrefs.SetInt(idlock, 1);
				PlayerPrefs.Save();
				buyimg.SetActive(false);

			}
			else
			{
				buyimg.SetActive(false);
				nomoney.SetActive(true);
			}
		}


	}
}

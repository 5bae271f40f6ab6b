using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns enemies from a random screen edge at a level-dependent rate for the whole level. Once the
/// level's count target is reached, the next kill drops the key.
/// </summary>
public class SpwanbossManager : MonoBehaviour {
	public GameObject[] boss;
	public GameObject[] boss2;

	float x,y;
	int edge,idboss,spawnsForKey;
	int idLevel;
	int idboss2;
	public float delay;
	public GameObject key_win;
	public GameObject obj,obj2;
	public static bool checkkey;
	public static int key_int;
	Vector3 chon_vector;
	public List<GameObject>ObjG = new List<GameObject>();

	private void Awake()
	{
		// Defaults to level 1 when no level has been stored.
		idLevel = PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL,1);
	}
	void Start () {
		key_int = 0;
		checkkey = false;
		// The prefabs outlive the scene: one that an earlier level switched off spawns again.
		foreach(GameObject b in boss) b.SetActive(true);

		// spawnsForKey is the enemy count target and delay the spawn interval; integer
		// Random.Range excludes its upper bound, so level 1 gives spawnsForKey 1 to 4 and delay 1
		// or 2.
		if(idLevel == 1)
		{
			spawnsForKey = Random.Range(1,5);
			delay = Random.Range(1,3);
		}
		if(idLevel == 2)
		{
			spawnsForKey = Random.Range(1,10);
			delay = Random.Range(1,3);
		}
		if( idLevel == 3 || idLevel == 4 || idLevel == 7 || idLevel == 29)
		{
			spawnsForKey = Random.Range(1,20);
			delay = Random.Range(3,5);
		}
		if( idLevel == 5)
		{
			spawnsForKey = Random.Range(1,25);
			delay = Random.Range(1,2);
		}
		if( idLevel == 6)
		{
			spawnsForKey = Random.Range(1,30);
			delay = Random.Range(1,3);
		}
		if( idLevel == 8)
		{
			spawnsForKey = Random.Range(1,40);
			delay = Random.Range(1,3);
		}
		if( idLevel == 9 || idLevel == 11 || idLevel == 18 || idLevel == 19)
		{
			spawnsForKey = Random.Range(1,50);
			delay = Random.Range(1,2);
		}
		if( idLevel == 10 || idLevel == 12 || idLevel == 16 )
		{
			spawnsForKey = Random.Range(1,60);
			delay = Random.Range(1,5);
		}
		if( idLevel == 13 || idLevel == 17 || idLevel == 22 || idLevel == 24)
		{
			spawnsForKey = Random.Range(1,80);
			delay = Random.Range(1,2);
		}
		if( idLevel == 14)
		{
			spawnsForKey = Random.Range(1,70);
			delay = Random.Range(2,3);
		}
		if( idLevel == 15)
		{
			spawnsForKey = Random.Range(1,90);
			delay = Random.Range(2,4);
		}
		if( idLevel == 20 || idLevel == 21 || idLevel == 26 )
		{
			spawnsForKey = Random.Range(1,100);
			delay = Random.Range(1,3);
		}
		if( idLevel == 23 || idLevel == 27 || idLevel == 28)
		{
			spawnsForKey = Random.Range(1,120);
			delay = Random.Range(1,2);
		}
		if( idLevel == 25)
		{
			spawnsForKey = Random.Range(1,85);
			delay = Random.Range(1,2);
		}
		if( idLevel == 30)
		{
			spawnsForKey = Random.Range(1,150);
			delay = Random.Range(1,2);
		}

		// delay is fixed once here, so spawns keep a constant interval for the whole level.
		InvokeRepeating("SpwanSoido",1,delay);
	}
	void Update()
	{
		// checkkey turns true only once spawnsForKey enemies have spawned and no key has been
		// collected yet.
		if(ObjG.Count >= spawnsForKey)
		{
			if(key_int >= 1)
			{
				checkkey = false;
			}
			if(key_int <1)
			{
				checkkey = true;
			}
		}
		if(ObjG.Count < spawnsForKey)
		{
			checkkey = false;
		}
	}
	public void SpwanSoido()
	{
		// Integer Random.Range excludes its upper bound, so (1,5) picks one of the four edges.
		edge = Random.Range(1,5);
		if(edge == 1)
		{
			x = 10;
			y = Random.Range(-6,6);
			// The boss2 spawn point is a fixed spot near the centre per edge, not the edge
			// position.
			chon_vector = new Vector3(-1.6f,0,0);
		}
		if(edge == 2)
		{
			x = -10;
			y = Random.Range(-6,6);
			chon_vector = new Vector3(1.6f,0,0);
		}
		if(edge == 3)
		{
			y =6;
			x = Random.Range(-10,10);
			chon_vector = new Vector3(0,1f,0);
		}
		if(edge == 4)
		{
			y = -6;
			x = Random.Range(-10,10);
			chon_vector = new Vector3(0,-1f,0);
		}
		// idboss2 is picked every call, even for levels that do not spawn a boss2 enemy.
		idboss2 = Random.Range(0,boss2.Length);
		if(idLevel == 1)
		{
			idboss =0;
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 2 || idLevel == 3)
		{
			// Shrinking the upper bound leaves the last entries of boss out of the pick for that
			// level.
			idboss = Random.Range(0,boss.Length - 2);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 4)
		{
			idboss = Random.Range(0,boss.Length - 1);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 5)
		{
			idboss = Random.Range(0,boss.Length - 1);
		}
		if(idLevel == 6)
		{
			idboss = Random.Range(1,boss.Length);
		}
		if(idLevel == 7)
		{
			// Deactivating the boss prefab asset means instances spawned from it afterwards start
			// inactive, until the next level's Start switches it back on.
			boss[1].SetActive(false);
			idboss = Random.Range(0,boss.Length);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 8)
		{
			boss[2].SetActive(false);
			idboss = Random.Range(0,boss.Length);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 9 || idLevel == 15 )
		{
			idboss = Random.Range(0,boss.Length);
		}
		if(idLevel == 10 || idLevel == 16 || idLevel == 17 || idLevel == 20 || idLevel == 27 || idLevel == 29 || idLevel == 30)
		{
			idboss = Random.Range(0,boss.Length);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 11)
		{
			idboss = Random.Range(1,boss.Length - 1);
		}
		if(idLevel == 12 || idLevel == 24)
		{
			boss[2].SetActive(false);
			idboss = Random.Range(1,boss.Length);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 13 )
		{
			boss[1].SetActive(false);
			idboss = Random.Range(0,boss.Length - 1);
		}
		if(idLevel == 14 )
		{
			boss[2].SetActive(false);
			idboss = Random.Range(0,boss.Length);
		}
		if(idLevel == 18 )
		{
			boss[1].SetActive(false);
			idboss = Random.Range(0,boss.Length);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 19 )
		{
			idboss = Random.Range(1,boss.Length);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 21 )
		{
			idboss = Random.Range(2,boss.Length);
		}
		if(idLevel == 22)
		{
			idboss = Random.Range(1,boss.Length - 1);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 23 || idLevel == 26)
		{
			boss[1].SetActive(false);
			idboss = Random.Range(0,boss.Length);
		}
		if(idLevel == 25)
		{
			boss[2].SetActive(false);
			idboss = Random.Range(1,boss.Length);
			obj2 = Instantiate(boss2[idboss2], chon_vector, Quaternion.identity) as GameObject;
			ObjG.Add(obj2);
		}
		if(idLevel == 28)
		{
			boss[1].SetActive(false);
			idboss = Random.Range(0,boss.Length-1);
		}
		// The spawner itself moves to the edge point, and the boss enemy spawns there.
		transform.position = new Vector3(x,y,0);
		// Levels outside the listed ones keep idboss at 0, so they spawn boss[0].
		obj = Instantiate(boss[idboss], transform.position,Quaternion.identity) as GameObject;
		// ObjG counts every spawn, including boss2 enemies, against spawnsForKey.
		ObjG.Add(obj);
	}
	
}

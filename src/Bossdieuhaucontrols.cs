/*
 * Drives a boss enemy that walks toward the object named Rom. Once it stands exactly at the
 * origin, it flies off in a fixed random direction while dragging the object named Tho toward
 * theo. Each frame, Update picks the movement from two flags: checkhunter switches from
 * approaching to fleeing, and checkcol, set by the hit coroutine, freezes both. Weapon hits lower
 * health, which Awake scales by the saved current level. At zero health the boss pays gold,
 * returns Tho to its stored spot and may drop a key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bossdieuhaucontrols : MonoBehaviour
{

	public float x;
	public float y;
	public GameObject Rom;
	private float tdx;
	private float tdy;
	public GameObject theo;
	private GameObject Tho;
	public bool checkhunter;
	private Vector3 vt;
	private Vector3 vtt;
	public int health_int;
	/// <summary>
	/// Maximum health: the denominator of the bar's fill ratio and the gold paid on death.
	/// </summary>
	public int health_fillamount;
	int idLevel;
	public Image health_IMG;
	public GameObject health_obj;
	public GameObject key_win;
	bool checkcol;
	Animator ani;

	// Use this for initialization
	void Awake ()
	{
		idLevel=PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL,1);
		// Health grows with level; for example, level 3 gives 15 + 3*2 = 21.
		health_int=15+idLevel*2;
		health_fillamount=15+idLevel*2;

		health_IMG.fillAmount=1;
	}
	void Start ()
	{
		ani=GetComponent<Animator>();
		Rom= GameObject.Find("Rom");
		tdx=this.gameObject.transform.position.x;
		tdy=this.gameObject.transform.position.y;
		if(tdx<0)
		{
			transform.localScale=new Vector3(1,1,1);
		}
		// At exactly x = 0 neither branch runs, so the prefab's own scale stays.
		if(tdx>0)
		{
			transform.localScale=new Vector3(-1,1,1);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		tdx=this.gameObject.transform.position.x;
		tdy=this.gameObject.transform.position.y;
		if(checkhunter==false && checkcol==false)
		{
			// The boss approaches at 2 units per second; this stops while fleeing or frozen by a
			// hit.
			this.gameObject.transform.position=Vector3.MoveTowards(this.gameObject.transform.position,Rom.transform.position,2*Time.deltaTime);
		}
		// Runs once, when both coordinates are exactly zero. The flight direction vt is picked once
		// here and stays fixed while fleeing. vtt stores where Tho was, so it can be put back
		// there.
		if(tdx==0 && tdy==0 && checkhunter==false)
		{
			x=Random.Range(-1.0f,1.0f);
			y=Random.Range(-0.8f,0.8f);
			vt=new Vector3(x,y,0);

			Tho=GameObject.Find("Tho");
			if(Tho!=null)
			{
				vtt=Tho.transform.position;
			}
			checkhunter=true;
		}
		if(checkhunter==true)
		{
			if(checkcol==false)
			{
				transform.Translate(vt * 1 * Time.deltaTime);
			}
			if(Tho!=null)
			{
				Tho.transform.position=Vector3.MoveTowards(Tho.transform.position,theo.gameObject.transform.position,20*Time.deltaTime);
				// After the rename, a later Find for Tho no longer returns this object, so another
				// boss cannot take it.
				Tho.name="Tho1";
			}
			// Fleeing flips the facing rule from Start: a negative x now gives scale -1.
			if(tdx<0)
			{
				transform.localScale=new Vector3(-1,1,1);
			}
			if(tdx>0)
			{
				transform.localScale=new Vector3(1,1,1);
			}
		}
		
	}
	public void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag == "vukhi" && health_int>0)
		{
			StartCoroutine(freezeOnHit());
			health_obj.SetActive(true);
			// Subtracts the selected weapon's damage from InGameUIControls.
			health_int-=InGameUIControls.attack_int;
			// The float cast avoids integer division; with 16 of 21 health left, the bar shows
			// about 0.76.
			health_IMG.fillAmount=(float)health_int/health_fillamount;

			if(health_int<=0)
			{
				PlayerPrefs.SetInt("gold",PlayerPrefs.GetInt("gold")+health_fillamount);
				PlayerPrefs.Save();
				// Destroy takes effect at the end of the frame, so the lines below still run.
				Destroy(gameObject);
				QuestionManager.dieuhau_int=QuestionManager.dieuhau_int+1;
				if(Tho!=null)
				{
					Tho.transform.position=vtt;
					Tho.name="Tho";
				}
				checkhunter=false;
				if(SpwanbossManager.checkkey==true)
				{
					SpwanbossManager.key_int+=1;
					// Clearing the flag means only one key drops each time the flag is set.
					SpwanbossManager.checkkey=false;
					Instantiate(key_win, transform.position ,Quaternion.identity);
				}
			}
		}
	}

	IEnumerator freezeOnHit()
	{
		yield return new WaitForSeconds(0f);
		checkcol=true;
		ani.speed=0;
		// Each hit starts its own coroutine, so a second hit within 0.5 s is unfrozen early when
		// the first coroutine ends.
		yield return new WaitForSeconds(0.5f);
		checkcol=false;
		ani.speed=1;
	}
}

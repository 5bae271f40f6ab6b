/*
 * Runs a boss that spawns off to one side, plays a directional approach clip and, once that clip
 * is 80% through, carries off the object named "Tho" and removes itself. Awake sizes health from
 * the saved level, and Start chooses the clip from the spawn position. Update watches how far the
 * clip has played. Trigger hits from weapons drain health and pause the animator, and the killing
 * hit pays gold and may drop a key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class BossChonControls : MonoBehaviour
{

    /// <summary>
    /// Spawn position, read once in Start and only used to choose the opening clip.
    /// </summary>
    private float tdx, tdy;
    private Animator ani;

    public int health_int;
    public int health_fillamount;

    private int idLevel;

    public Image health_IMG;

    public GameObject health_obj;
    public GameObject key_win;


    private GameObject Tho;
    public GameObject theo;
    // Use this for initialization

   
    void Start()
    {



        tdx = this.transform.position.x;
        tdy = this.transform.position.y;

        ani = this.GetComponent<Animator>();


        SetanimationStart();
    }

    void Awake()
    {
        // Awake runs before Start, so health is set before any hit can land. The level defaults to
        // 1, which gives 12 health; level 3 gives 10 + 3*2 = 16.
        idLevel = PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL, 1);
        health_int = 10 + idLevel * 2;
        health_fillamount = 10 + idLevel * 2;

        health_IMG.fillAmount = 1f;
    }

    // Update is called once per frame
    void Update()
    {

        // normalizedTime keeps growing past 1 as the clip loops; checktho lets the rabbit be taken
        // once, on the first frame after the 80% point.
        if (!checktho && ani.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.8f)
        {
            checktho = true;
            Tho = GameObject.Find("Tho");
            if (Tho != null)
            {
                Tho.transform.position = new Vector2(theo.transform.position.x, theo.transform.position.y);
                StartCoroutine(dietho());
            }
            if (Tho == null)
            {
                StartCoroutine(dieAlone());
            }
        }
    }

    /// <summary>
    /// The checks are not exclusive, so a later match overrides an earlier one. A spawn at (1, 1)
    /// passes both the x and the y test, and the last Play, "Chon", wins. A spawn inside the ±0.5
    /// box gets no clip from here.
    /// </summary>
    private void SetanimationStart()
    {
        if (tdx > 0.5f)
        {
            ani.Play("Chon2");
            transform.localScale = new Vector3(-0.4f, 0.4f, 0.4f);

        }
        if (tdx < -0.5f)
        {
            ani.Play("Chon2");
            transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        }
        if (tdy > 0.5f)
        {
            ani.Play("Chon");
            transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        }
        if (tdy < -0.5f)
        {
            ani.Play("Chon3");
            transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        }
    }

    IEnumerator dietho()
    {
        yield return new WaitForSeconds(0.3f);
        // Destroy takes effect at the end of the frame, so the lines after it still run.
        Destroy(this.gameObject);
        Destroy(Tho.gameObject);
        InGameUIControls.tho_int--;

    }

    IEnumerator dieAlone()
    {
        yield return new WaitForSeconds(0.3f);
        Destroy(this.gameObject);
    }

    bool checkcol;
    bool checktho;

    public void OnTriggerEnter2D(Collider2D coll)
    {


        // Only colliders tagged "vukhi" deal damage, and only while the boss lives.
        if (coll.gameObject.tag == "vukhi" && health_int > 0)
        {

            StartCoroutine(freezeOnHit());
            health_obj.SetActive(true);
            health_int = health_int - InGameUIControls.attack_int;
            // The float cast avoids integer division: 11 left of 16 gives 0.6875 rather than 0.
            health_IMG.fillAmount = (float)health_int / health_fillamount;

            if (health_int <= 0)
            {
                Destroy(this.gameObject);
                // The reward equals the starting health, for example 16 gold at level 3.
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + health_fillamount);
                PlayerPrefs.Save();
                QuestionManager.chon_int++;

                // checkkey is cleared right after the key spawns, so while it stays false no later
                // boss death drops another key.
                if (SpwanbossManager.checkkey)
                {
                    SpwanbossManager.key_int++;
                    SpwanbossManager.checkkey = false;
                    Instantiate(key_win, this.transform.position, Quaternion.identity);
                }

            }
        }





    }
    /// <summary>
    /// Setting the animator speed to zero also halts normalizedTime, so each hit delays by half a
    /// second the 0.8 point at which Update takes "Tho".
    /// </summary>
    IEnumerator freezeOnHit()
    {
        yield return new WaitForSeconds(0f);
        checkcol = true;
        ani.speed = 0;
        yield return new WaitForSeconds(0.5f);
        checkcol = false;
        ani.speed = 1;
    }
}

/*
 * Drives a boss that plays a directional approach clip from its spawn side and, when the clip
 * reaches 80%, drags the object named "Tho" to the theo anchor and then destroys itself. Health
 * comes from the saved level in Awake, and Start picks the clip from where the boss appeared.
 * Weapon triggers lower health, show the bar and briefly freeze the animation. A kill adds gold
 * equal to the starting health and may spawn the key that SpwanbossManager allows.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BossChuotControls : MonoBehaviour
{
    /// <summary>
    /// Spawn coordinates captured in Start; only SetanimationStart reads them.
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
        // A missing level key reads as 1, so health starts at 12; at level 5 it is 10 + 5*2 = 20,
        // and health_fillamount keeps that maximum for the bar ratio.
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
                // Snapping "Tho" onto theo first keeps it attached to the boss for the 0.3 s
                // before both are destroyed.
                Tho.transform.position = new Vector2(theo.transform.position.x, theo.transform.position.y);
                StartCoroutine(dietho());
            }
            if (Tho == null)
            {
                StartCoroutine(dieAlone());
            }
        }
    }

    IEnumerator destroythis()
    {
        yield return new WaitForSeconds(3.2f);
        Tho = GameObject.Find("Tho");

        if (Tho != null)
        {
            Destroy(Tho.gameObject);
            InGameUIControls.tho_int--;
        }
        Destroy(this.gameObject);

    }

    /// <summary>
    /// The thresholds here are ±1, so spawns closer to the centre than one unit on both axes play
    /// no clip from this method. The y tests come last and override the x tests: a spawn at (2, -2)
    /// ends on "Chuot3" at scale 0.4.
    /// </summary>
    private void SetanimationStart()
    {
        if (tdx > 1f)
        {
            ani.Play("Chuot2");
            // The negative x scale mirrors the shared side clip for spawns on the right.
            transform.localScale = new Vector3(-0.4f, 0.4f, 0.4f);

        }
        if (tdx < -1f)
        {
            ani.Play("Chuot2");
            transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        }
        if (tdy > 1f)
        {
            ani.Play("Chuot");
            transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        }
        if (tdy < -1f)
        {
            ani.Play("Chuot3");
            transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        }
    }

    IEnumerator dietho()
    {
        yield return new WaitForSeconds(0.3f);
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
            // Without the float cast the ratio would be integer division and the bar would drop
            // straight to 0; for example, 7 left of 12 fills to about 0.58.
            health_IMG.fillAmount = (float)health_int / health_fillamount;

            if (health_int <= 0)
            {
                // The object is only removed at the end of the frame, so the gold and key code
                // after this line still runs.
                Destroy(this.gameObject);
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + health_fillamount);
                PlayerPrefs.Save();

               
                // Clearing checkkey after spawning means that while it stays false, later kills
                // drop no key.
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
    /// Zero animator speed freezes normalizedTime too, so each hit pushes back the moment Update
    /// takes "Tho".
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

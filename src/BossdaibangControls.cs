/*
 * Runs a boss with no directional clips that flies toward the object named "Rom". At the exact
 * origin it grabs "Tho" onto its theo anchor and drifts off randomly, turning to face by the sign
 * of its x position. Health scales with the saved level from a base of 20. Weapon hits pause it
 * for half a second, and the kill pays gold, restores "Tho", and may drop the key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BossdaibangControls : MonoBehaviour
{

    public float x, y;

    public GameObject Rom;
    private float tdx, speed;

    private float tdy;
    public GameObject theo;

    private GameObject Tho;
    public bool checkhunter;

    public bool checkcol;

    /// <summary>
    /// vt is the drift per second; vtt is the position "Tho" is returned to on death.
    /// </summary>
    private Vector3 vt, vtt;

    public int health_int;
    public int health_fillamount;

    private int idLevel;

    public Image health_IMG;

    public GameObject health_obj;
    public GameObject key_win;
    private Animator ani;
    void Awake()
    {
        idLevel = PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL, 1);
        // Level 1 gives 22 health and level 3 gives 26; the maximum is kept for the bar ratio and
        // the gold reward.
        health_int = 20 + idLevel * 2;
        health_fillamount = 20 + idLevel * 2;

        health_IMG.fillAmount = 1f;
    }
    void Start()
    {
        speed = 20f;
        ani = this.GetComponent<Animator>();
        Rom = GameObject.Find("Rom");
        tdx = this.gameObject.transform.position.x;
        tdy = this.gameObject.transform.position.y;

        // At exactly x = 0 neither branch runs and the prefab's scale stays as it is.
        if (tdx < 0) transform.localScale = new Vector3(-1f, 1f, 1f);
        if (tdx > 0) transform.localScale = new Vector3(1f, 1f, 1f);
    }


    void Update()
    {



        tdx = this.gameObject.transform.position.x;
        tdy = this.gameObject.transform.position.y;
        // Approaches at 2 units per second until hunting starts, and pauses during a hit freeze.
        if (!checkhunter && !checkcol) this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, Rom.transform.position, 2f * Time.deltaTime);

        // MoveTowards returns the target exactly once it is close enough, so this fires only when
        // "Rom" is at the origin; checkhunter keeps the setup to a single run.
        if (tdx == 0 && tdy == 0 && !checkhunter)
        {
            x = Random.Range(-1f, 1f);
            y = Random.Range(-0.8f, 0.8f);
            vt = new Vector3(x, y, 0);

            Tho = GameObject.Find("Tho");
            if (Tho != null) vtt = Tho.transform.position;
            checkhunter = true;
        }

        if (checkhunter)
        {
            if (!checkcol)
            {
                transform.Translate(vt * 1f * Time.deltaTime);
            }
            if (Tho != null)
            {
                Tho.transform.position = Vector3.MoveTowards(Tho.transform.position, theo.gameObject.transform.position, 20f * Time.deltaTime);
                // Renaming keeps GameObject.Find("Tho") from returning the held object to other
                // bosses.
                Tho.name = "Tho1";
            }
            // The flip is the reverse of the one Start chose for the same side of the screen.
            if (tdx < 0) transform.localScale = new Vector3(1f, 1f, 1f);
            if (tdx > 0) transform.localScale = new Vector3(-1f, 1f, 1f);
        }


    }

    //physic
    public void OnTriggerEnter2D(Collider2D coll)
    {


        if (coll.gameObject.tag == "vukhi" && health_int > 0)
        {

            StartCoroutine(freezeOnHit());
            health_obj.SetActive(true);
            health_int = health_int - InGameUIControls.attack_int;
            health_IMG.fillAmount = (float)health_int / health_fillamount;

            if (health_int <= 0)
            {
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + health_fillamount);
                PlayerPrefs.Save();
                // Destroy waits until the frame ends, so the restore and key logic below still
                // execute.
                Destroy(this.gameObject);
                QuestionManager.daibang_int++;
                if (Tho != null) Tho.transform.position = vtt;
                checkhunter = false;
                // The original name makes "Tho" findable again after it is put back at vtt.
                if (Tho != null) Tho.name = "Tho";
                // checkkey is cleared right after the key spawns, so later kills drop no key while
                // it stays false.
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
    /// checkcol stops both the approach and the drift in Update while the animator is paused.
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

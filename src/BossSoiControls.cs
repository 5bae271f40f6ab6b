/*
 * Controls a boss that walks toward the object named "Rom". Once it stands exactly at the world
 * origin, it switches to a hunting mode: it drifts off in a random direction while pulling the
 * object named "Tho" onto its theo anchor at high speed. Each frame in that mode, the facing clip
 * and flip are chosen from the boss's current position. Weapon triggers drain level-scaled health
 * and freeze movement and animation for half a second. On death the boss pays gold, restores "Tho"
 * to where it was grabbed and may drop the key that SpwanbossManager permits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BossSoiControls : MonoBehaviour
{

    /// <summary>
    /// Random drift components chosen when hunting begins; public, so the inspector shows the
    /// rolled values.
    /// </summary>
    public float x, y;

    public GameObject Rom;
    public GameObject theo;
    // phan other
    private float tdx, tdy;
    private Animator ani;

    private GameObject Tho;
    public bool checkhunter;

    /// <summary>
    /// vt is the drift velocity in units per second; vtt is where "Tho" stood when it was grabbed,
    /// used to put it back on death.
    /// </summary>
    private Vector3 vt, vtt;

    public int health_int;
    public int health_fillamount;

    private int idLevel;

    public Image health_IMG;

    public GameObject health_obj;
    public GameObject key_win;
    // Use this for initialization

    void Awake()
    {
        // A missing level reads as 1, so health starts at 12; level 4 gives 10 + 4*2 = 18.
        idLevel = PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL, 1);
        health_int = 10 + idLevel * 2;
        health_fillamount = 10 + idLevel * 2;

        health_IMG.fillAmount = 1f;
    }

    void Start()
    {
        // Rom is looked up by name, which overwrites any inspector value. If no object is named
        // "Rom", the approach in Update has no target.
        Rom = GameObject.Find("Rom");
        ani = this.gameObject.GetComponent<Animator>();
        tdx = this.gameObject.transform.position.x;
        tdy = this.gameObject.transform.position.y;
        SetStartanimation();
    }

    // Update is called once per frame
    void Update()
    {

        // The position is re-read every frame, so both the origin test and the clip choice use
        // where the boss is now.
        tdx = this.gameObject.transform.position.x;
        tdy = this.gameObject.transform.position.y;
        // checkcol stops the approach during the half-second hit freeze, and checkhunter stops it
        // for good once hunting starts.
        if (!checkhunter && !checkcol) this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, Rom.transform.position, 0.8f * Time.deltaTime);

        // The exact float comparison works because MoveTowards returns the target itself once it
        // is within one step, so this fires only if "Rom" sits at the origin. checkhunter makes
        // the setup run once.
        if (tdx == 0 && tdy == 0 && !checkhunter)
        {
            // Float Random.Range includes both ends, so each axis of the drift falls between -1
            // and 1 and between -0.8 and 0.8 units per second.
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
                // At 20 units per second "Tho" reaches theo almost at once and then tracks it as
                // the boss drifts.
                Tho.transform.position = Vector3.MoveTowards(Tho.transform.position, theo.gameObject.transform.position, 20f * Time.deltaTime);
                // Renaming hides it from GameObject.Find("Tho"), so another boss searching by that
                // name will not grab it while this one holds it.
                Tho.name = "Tho1";
            }
            Setanimation();
        }


    }

    /// <summary>
    /// Picks a clip from the position quadrant; later checks override earlier ones. At (2, 0.5)
    /// only the x&gt;0 side rule matches, giving "Soido" unflipped. At (1.5, -1.2) only the
    /// diagonal x&gt;1, y&lt;-1 rule matches, giving "soido3" flipped. When |x| equals |y| inside
    /// one unit, no rule matches and the current clip keeps playing.
    /// </summary>
    private void Setanimation()
    {
        if (tdx < 0 && Mathf.Abs(tdy) <= 1 && Mathf.Abs(tdx) > Mathf.Abs(tdy))
        {
            ani.Play("Soido");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        if (tdx > 0 && Mathf.Abs(tdy) <= 1 && Mathf.Abs(tdx) > Mathf.Abs(tdy))
        {
            ani.Play("Soido");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy > 0 && Mathf.Abs(tdx) <= 1 && Mathf.Abs(tdy) > Mathf.Abs(tdx))
        {
            ani.Play("soido4");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy < 0 && Mathf.Abs(tdx) <= 1 && Mathf.Abs(tdy) > Mathf.Abs(tdx))
        {
            ani.Play("soido5");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy < -1f && tdx < -1f)
        {
            ani.Play("soido3");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy > 1f && tdx > 1f)
        {
            ani.Play("soido2");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdx > 1f && tdy < -1f)
        {
            ani.Play("soido3");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        if (tdx < -1f && tdy > 1f)
        {
            ani.Play("soido2");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }
    /// <summary>
    /// Uses the same regions as Setanimation but swaps the clip and flip for each one, so the
    /// approach uses the opposite pose from the one used later in the same region.
    /// </summary>
    private void SetStartanimation()
    {
        if (tdx < 0 && Mathf.Abs(tdy) <= 1 && Mathf.Abs(tdx) > Mathf.Abs(tdy))
        {
            ani.Play("Soido");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdx > 0 && Mathf.Abs(tdy) <= 1 && Mathf.Abs(tdx) > Mathf.Abs(tdy))
        {
            ani.Play("Soido");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        if (tdy > 0 && Mathf.Abs(tdx) <= 1 && Mathf.Abs(tdy) > Mathf.Abs(tdx))
        {
            ani.Play("soido5");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy < 0 && Mathf.Abs(tdx) <= 1 && Mathf.Abs(tdy) > Mathf.Abs(tdx))
        {
            ani.Play("soido4");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy < -1f && tdx < -1f)
        {
            ani.Play("soido2");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy > 1f && tdx > 1f)
        {
            ani.Play("soido3");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdx > 1f && tdy < -1f)
        {
            ani.Play("soido2");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        if (tdx < -1f && tdy > 1f)
        {
            ani.Play("soido3");
            transform.localScale = new Vector3(-1f, 1f, 1f);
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
                // Gold grows by the starting health, for example 18 at level 4.
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + health_fillamount);
                PlayerPrefs.Save();
                // Destroy is deferred to the end of the frame, so restoring "Tho" and the key drop
                // below still run.
                Destroy(this.gameObject);
                QuestionManager.soido_int++;
                if (Tho != null) Tho.transform.position = vtt;
                checkhunter = false;
                // Restoring the name makes "Tho" findable again by GameObject.Find("Tho").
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

    bool checkcol;

    /// <summary>
    /// The checkcol flag set here is what pauses both the approach and the drift in Update.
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

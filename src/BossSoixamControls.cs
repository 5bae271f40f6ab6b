/*
 * Controls a tougher, faster version of the hunting boss. It closes on "Rom" at 2 units per
 * second, and on reaching the exact origin it seizes "Tho", pins it to theo and drifts away
 * randomly. Facing is recomputed each hunting frame from its position. Hits, which count only from
 * colliders tagged "vukhi" while health is above zero, freeze movement and animation for half a
 * second. Death pays gold, counts the kill in QuestionManager, returns "Tho" to its grab point
 * with its name restored, and may drop one key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BossSoixamControls : MonoBehaviour
{

    /// <summary>
    /// Drift components rolled once when hunting starts; kept public so they show in the inspector.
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
    /// Public here, so other scripts can also pause movement by setting it; in this class only
    /// freezeOnHit sets it.
    /// </summary>
    public bool checkcol;

    /// <summary>
    /// vt is the per-second drift; vtt remembers where "Tho" was taken from so the kill can return
    /// it there.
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
        idLevel = PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL, 1);
        // The base is 15 instead of 10, so level 1 gives 17 health and level 5 gives 25.
        // health_fillamount keeps that maximum for the bar ratio and the gold reward.
        health_int = 15 + idLevel * 2;
        health_fillamount = 15 + idLevel * 2;

        health_IMG.fillAmount = 1f;
    }

    void Start()
    {
        // This overwrites any inspector value with the object named "Rom"; the approach in Update
        // depends on it.
        Rom = GameObject.Find("Rom");
        ani = this.gameObject.GetComponent<Animator>();
        tdx = this.gameObject.transform.position.x;
        tdy = this.gameObject.transform.position.y;
        SetStartanimation();
    }

    // Update is called once per frame
    void Update()
    {

        // Re-reading the position every frame feeds both the origin test and Setanimation the
        // current location.
        tdx = this.gameObject.transform.position.x;
        tdy = this.gameObject.transform.position.y;
        // The approach runs at 2 units per second. It stops while a hit freeze is active and never
        // resumes once hunting begins.
        if (!checkhunter && !checkcol) this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, Rom.transform.position, 2f * Time.deltaTime);

        // MoveTowards lands exactly on the target once within one step, so this equality holds
        // only when "Rom" is at the origin. checkhunter then keeps the setup from repeating.
        if (tdx == 0 && tdy == 0 && !checkhunter)
        {
            // Float Random.Range includes both limits, so the drift is at most about 1.28 units
            // per second when both axes hit their maximum.
            x = Random.Range(-1f, 1f);
            y = Random.Range(-0.8f, 0.8f);
            vt = new Vector3(x, y, 0);

            // vtt is only set when "Tho" exists, so a kill with nothing grabbed leaves it unused.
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

                // At 20 units per second "Tho" effectively snaps to theo and then follows it as
                // the boss drifts.
                Tho.transform.position = Vector3.MoveTowards(Tho.transform.position, theo.gameObject.transform.position, 20f * Time.deltaTime);
                // The new name stops GameObject.Find("Tho") from returning it, so a second boss
                // cannot take it too.
                Tho.name = "Tho1";
            }
            Setanimation();
        }


    }

    /// <summary>
    /// Chooses a clip by position; the checks overlap, so the last match wins. At (-3, 0.4) only
    /// the x&lt;0 side rule matches, giving "Soixam" flipped. At (-2, 2) only the x&lt;-1, y&gt;1
    /// diagonal matches, giving "Soixam2" flipped. When |x| equals |y| within one unit, no rule
    /// matches and the current clip continues.
    /// </summary>
    private void Setanimation()
    {
        if (tdx < 0 && Mathf.Abs(tdy) <= 1 && Mathf.Abs(tdx) > Mathf.Abs(tdy))
        {
            ani.Play("Soixam");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        if (tdx > 0 && Mathf.Abs(tdy) <= 1 && Mathf.Abs(tdx) > Mathf.Abs(tdy))
        {
            ani.Play("Soixam");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy > 0 && Mathf.Abs(tdx) <= 1 && Mathf.Abs(tdy) > Mathf.Abs(tdx))
        {
            ani.Play("Soixam4");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy < 0 && Mathf.Abs(tdx) <= 1 && Mathf.Abs(tdy) > Mathf.Abs(tdx))
        {
            ani.Play("Soixam5");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy < -1f && tdx < -1f)
        {
            ani.Play("Soixam3");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy > 1f && tdx > 1f)
        {
            ani.Play("Soixam2");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdx > 1f && tdy < -1f)
        {
            ani.Play("Soixam3");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        if (tdx < -1f && tdy > 1f)
        {
            ani.Play("Soixam2");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Same regions as Setanimation with the clip and flip swapped per region, so the approach pose
    /// mirrors the hunting pose for the same spot.
    /// </summary>
    private void SetStartanimation()
    {
        if (tdx < 0 && Mathf.Abs(tdy) <= 1 && Mathf.Abs(tdx) > Mathf.Abs(tdy))
        {
            ani.Play("Soixam");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdx > 0 && Mathf.Abs(tdy) <= 1 && Mathf.Abs(tdx) > Mathf.Abs(tdy))
        {
            ani.Play("Soixam");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        if (tdy > 0 && Mathf.Abs(tdx) <= 1 && Mathf.Abs(tdy) > Mathf.Abs(tdx))
        {
            ani.Play("Soixam5");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy < 0 && Mathf.Abs(tdx) <= 1 && Mathf.Abs(tdy) > Mathf.Abs(tdx))
        {
            ani.Play("Soixam4");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy < -1f && tdx < -1f)
        {
            ani.Play("Soixam2");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdy > 1f && tdx > 1f)
        {
            ani.Play("Soixam3");
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (tdx > 1f && tdy < -1f)
        {
            ani.Play("Soixam2");
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        if (tdx < -1f && tdy > 1f)
        {
            ani.Play("Soixam3");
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
                // Gold increases by the starting health, such as 17 at level 1.
                PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + health_fillamount);
                PlayerPrefs.Save();
                // Removal is deferred until the frame ends, which lets the restore and key logic
                // below run.
                Destroy(this.gameObject);
                QuestionManager.soixam_int++;
                if (Tho != null) Tho.transform.position = vtt;
                checkhunter = false;
                // Restoring the name lets later searches for "Tho" find it again.
                if (Tho != null) Tho.name = "Tho";
                // checkkey is cleared right after the key spawns, so while it remains false later
                // deaths drop no key.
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
    /// The public checkcol set here pauses both the approach and the drift in Update for 0.5 s.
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

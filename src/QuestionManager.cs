/*
 * Runs one level's goal screen and win or loss check in a Unity scene. Awake reads the stored
 * level number, and Start zeroes the shared static counters, shows the question panel and sets
 * Time.timeScale to 0. Update then counts frames, waits for a single touch to resume play, and
 * each frame redraws the current level's goal texts and tests its targets. On a win or loss it
 * sets checkwg, freezes time once, plays a sound, slides chilques down and, after a 200-frame
 * countdown, swaps the question panel for the win or game-over panel. onClickNextlevel clears the
 * counters, restores time and passes the next level number to LevelManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Public fields are assigned in the Inspector. The static fields have one copy for the whole
/// program, so any class can read or write them as QuestionManager.name, and their values outlive a
/// scene reload.
/// </summary>
public class QuestionManager : MonoBehaviour
{
    /// <summary>
    /// Read once in Awake. It picks which level block in Update runs: blocks exist for 1 through
    /// 30, and any other value updates only the gold text. onClickNextlevel also adds 1 to it.
    /// </summary>
    int idLevel;///level
    /// <summary>
    /// Every level block overwrites this Image's sprite and x scale each frame.
    /// </summary>
    public Image boss;
    /// <summary>
    /// The level blocks read indexes 1 to 5, so the array needs at least six entries. With fewer,
    /// Update throws IndexOutOfRangeException when it selects a sprite.
    /// </summary>
    public Sprite[] boss_all;
    /// <summary>
    /// Shows the first target as "x" plus a number, e.g. "x5" on level 1. It is rewritten every
    /// frame by the active level block.
    /// </summary>
    public Text nv1;///level 1
    /// <summary>
    /// Shows the second target, the tho_int threshold, in the same "x" form, e.g. "x3" on level 1.
    /// </summary>
    public Text nv2;///level 2
    /// <summary>
    /// Shows progress toward the first target as "count/target". The count comes from whichever
    /// static counter the level uses, e.g. "2/5" when soido_int is 2 on level 1.
    /// </summary>
    public Text sl1;///số lượng 1
    /// <summary>
    /// Shows InGameUIControls.tho_int against the level's threshold, e.g. "5/3" right after the tap
    /// on level 1.
    /// </summary>
    public Text sl2;///số lượng 2
    /// <summary>
    /// Shows SpwanbossManager.key_int over 1. A win needs key_int to equal exactly 1.
    /// </summary>
    public Text sl3;///số lượng 3
    /// <summary>
    /// Mirrors gold_int, which Update re-reads from PlayerPrefs every frame.
    /// </summary>
    public Text goldtxt;
    /// <summary>
    /// Set once in Start to the level number.
    /// </summary>
    public Text txtLv;
    /// <summary>
    /// These static counters are zeroed in Start and in onClickNextlevel. Each level block reads
    /// one of soido_int, soixam_int, chon_int, dieuhau_int or daibang_int as its first target.
    /// </summary>
    public static int soido_int;
    public static int soixam_int;
    public static int chuot_int;
    public static int chon_int;
    public static int dieuhau_int; 
    public static int daibang_int;
    /// <summary>
    /// Activated only after a win's countdown ends.
    /// </summary>
    public GameObject panel_Win;
    /// <summary>
    /// Activated only after a loss's countdown ends.
    /// </summary>
    public GameObject panel_GameOver;
    /// <summary>
    /// Shown from Start until the first accepted tap, then shown again during the countdown after a
    /// win or loss.
    /// </summary>
    public GameObject panel_Question;
    /// <summary>
    /// Hidden until timestart has run out, then shown while the game waits for the tap. The tap
    /// hides it again.
    /// </summary>
    public GameObject imgtouch;
    /// <summary>
    /// Its RectTransform is repositioned each frame during the end countdown, and once when the tap
    /// is accepted.
    /// </summary>
    public GameObject chilques;
    /// <summary>
    /// Counts Update calls, not seconds, before a tap is accepted. It is set to 50 in Start and
    /// stops at 0.
    /// </summary>
    int timestart;
    /// <summary>
    /// Counts Update calls after checkwg becomes true. It is set to 200 in Start, and the result
    /// panel appears once it reaches 0 or below.
    /// </summary>
    int timefinsh;
    /// <summary>
    /// Local copy of the stored "gold" value, refreshed every frame.
    /// </summary>
    int gold_int;
    /// <summary>
    /// True from Start until the first accepted tap. Every loss check requires it to be false, so
    /// no game over can be declared during the intro.
    /// </summary>
    public static bool checkques;
    /// <summary>
    /// Becomes true on the first frame a win or loss is detected. It drives the chilques slide and
    /// the timefinsh countdown, and it blocks the tap branch. Only Start clears it.
    /// </summary>
    public static bool checkwg;
    /// <summary>
    /// Its volume comes from the "music" preference.
    /// </summary>
    public AudioSource music;
    /// <summary>
    /// This sound and soundGameOver both take their volume from the "sound" preference.
    /// </summary>
    public AudioSource soundWin;
    public AudioSource soundGameOver;
    /// <summary>
    /// The vertical anchor fraction of chilques. It starts at 1 and is lowered during the end
    /// countdown.
    /// </summary>
    float y;
    /// <summary>
    /// width / height gives an aspect ratio of 1280 / 800 = 1.6, which Awake forces onto the main
    /// camera.
    /// </summary>
    private float width = 1280;
    private float height = 800;
    private void Awake()
    {
        // PlayerPrefs returns the default of 1 when no level has been stored yet.
        idLevel = PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL, 1);
        // Camera.main is the first enabled camera tagged MainCamera. Without one, this line throws
        // NullReferenceException. Setting aspect fixes the projection at 1.6 whatever the screen's
        // shape.
        Camera.main.aspect = width / height;
    }


    // Start is called before the first frame update
    void Start()
    {
        // The statics are reset here because static fields keep their values when a scene is
        // reloaded. Without this, a new attempt would start with the previous result or counts.
        checkwg = false;
        // Puts chilques back at the top anchor before any slide begins.
        y = 1;
        soido_int = 0; soixam_int = 0; chuot_int = 0;chon_int = 0; dieuhau_int = 0; daibang_int = 0;
        // The key count is cleared so each attempt must reach key_int == 1 again before it can
        // win.
        SpwanbossManager.key_int = 0;
        // The question panel opens paused. At timeScale 0, time-scaled motion stops, but Unity
        // still calls Update every frame, so the frame counters below keep running.
        panel_Question.SetActive(true);
        checkques = true;
        Time.timeScale = 0;
        // 50 Update calls pass before a tap is accepted. At 60 frames per second that is about
        // 0.83 seconds.
        timestart = 50;
        // 200 Update calls separate a win or loss from its result panel, about 3.3 seconds at 60
        // frames per second.
        timefinsh = 200;
        // Concatenating with "" turns the int into a string, e.g. 7 becomes "7".
        txtLv.text = "" + idLevel;

        // GetFloat returns 1 when the key is missing, so volumes default to full.
        music.volume = PlayerPrefs.GetFloat("music", 1);
        soundWin.volume = PlayerPrefs.GetFloat("sound", 1);
        soundGameOver.volume = PlayerPrefs.GetFloat("sound", 1);
        // Both result sounds are stopped so neither plays until a win or loss triggers it.
        soundWin.Stop();
        soundGameOver.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        // timestart counts down to 0 and then stays there.
        if (timestart > 0)
        {
            timestart--;
        }
        // Re-reading each frame picks up any change to the stored value. GetInt with no default
        // returns 0 when the key is absent.
        gold_int = PlayerPrefs.GetInt("gold");

        // Once a result is found, this section runs every frame: the countdown keeps going, and
        // chilques slides down regardless of which level is active.
        if (checkwg)
        {
            // After reaching 0, timefinsh keeps decreasing into negative numbers. Only the <= 0
            // tests use it.
            timefinsh--;
            // y drops by 0.03 per frame. After 29 frames, 1 − 0.87 = 0.13 falls under the floor,
            // so y is clamped and stops there.
            y -= 0.03f;
            if (y <= 0.1387969f)
            {
                y = 0.1387969f;
            }
            // Setting anchorMin and anchorMax to the same point pins chilques at (0.5, y) of its
            // parent. The anchoredPosition of (0, 300) is kept as the offset from that point.
            chilques.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 300);
            chilques.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, y);
            chilques.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, y);
        }


        // This tap branch opens after the 50-frame delay, only while still in the intro and before
        // any result.
        if (timestart <= 0 && checkques && checkwg == false)
        {
            imgtouch.SetActive(true);
            // Only exactly one touch counts. Two or more simultaneous touches leave the game
            // paused.
            if (Input.touchCount == 1)
            {
                panel_Question.SetActive(false);
                chilques.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 300);
                imgtouch.SetActive(false);
                // tho_int restarts at 5 on every accepted tap. Each level block compares it with a
                // threshold from 2 to 5.
                InGameUIControls.tho_int = 5;
                // Clearing checkques closes this branch for the rest of the attempt and arms the
                // loss checks below.
                checkques = false;
                // Resumes time-scaled play. The win and loss blocks detect the first result by
                // seeing this value of 1.
                Time.timeScale = 1;
            }
        }

        // Written before the level blocks, so gold shows even when idLevel matches no block.
        goldtxt.text = "" + gold_int;
        // Each level block follows the same pattern: set the boss sprite and x scale, write both
        // targets and the three progress texts, then run the win check and the loss check. In
        // every block, the counter picks the sprite: soido_int uses index 2 at scale 1.5, chon_int
        // index 1 at 1, dieuhau_int index 4 at 1.5, soixam_int index 3 at 1.5, and daibang_int
        // index 5 at 1.2. Level 1 needs soido_int 5 and tho_int 3.
        if (idLevel == 1)
        {
            boss.transform.localScale = new Vector3(1.5f, 1f, 1f);
            boss.sprite = boss_all[2];
            nv1.text = "x5";
            nv2.text = "x3";
            sl1.text = soido_int + "/5";
            sl2.text = InGameUIControls.tho_int + "/3";
            sl3.text = SpwanbossManager.key_int + "/1";
            // A win needs all three at once: the counter at or above its target, tho_int at or
            // above its threshold, and key_int equal to exactly 1. For example, soido_int 6,
            // tho_int 4 and key_int 1 passes, but key_int 2 fails.
            if (soido_int >= 5 && InGameUIControls.tho_int >= 3 && SpwanbossManager.key_int == 1)
            {
                // Set on every frame the condition holds. The shared section at the top of Update
                // starts counting and sliding on the next frame.
                checkwg = true;

                // Time.timeScale is 1 only on the first winning frame. Setting it to 0 inside
                // makes the win sound and FileManager.UpdateLevel run once, because later frames
                // see 0 and skip this block.
                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                // While the countdown runs, the question panel is shown again with chilques
                // sliding down inside it. These lines re-run every frame, which has no effect
                // beyond keeping the panel active.
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                // About 200 frames after the result, the question panel is hidden and the win
                // panel replaces it. Both stay in that state from then on.
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            // A loss is tho_int below the level's threshold once play has started. On level 1,
            // tho_int starts at 5 after the tap, so falling to 2 triggers it. The checkques test
            // keeps this from firing during the intro, before the tap has set tho_int to 5.
            if (InGameUIControls.tho_int < 3 && checkques == false)
            {
                checkwg = true;

                // This uses the same once-only guard as the win path. It plays the loss sound, and
                // unlike the win path, it never calls FileManager.
                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                // The game-over panel appears after the same 200-frame countdown as a win.
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 2 uses chon_int with boss_all[1] at scale 1. The targets are 3 for chon_int and 4
        // for tho_int, so losing 2 from the starting 5 ends the level.
        if (idLevel == 2)
        {
            boss.transform.localScale = new Vector3(1, 1f, 1f);
            boss.sprite = boss_all[1];
            nv1.text = "x3";
            nv2.text = "x4";
            sl1.text = chon_int + "/3";
            sl2.text = InGameUIControls.tho_int + "/4";
            sl3.text = SpwanbossManager.key_int + "/1";
            // If key_int reaches 1 while chon_int is still 2, this stays false and the level
            // continues.
            if (chon_int >= 3 && InGameUIControls.tho_int >= 4 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 4 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 3 uses dieuhau_int with boss_all[4] at scale 1.5. The targets are 3 and 5. Since
        // tho_int starts at 5, any drop below 5 means a loss.
        if (idLevel == 3)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[4];
            nv1.text = "x3";
            nv2.text = "x5";
            sl1.text = dieuhau_int + "/3";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (dieuhau_int >= 3 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 4 uses chon_int with boss_all[1] at scale 1. The targets are 5 for chon_int and 4
        // for tho_int.
        if (idLevel == 4)
        {
            boss.transform.localScale = new Vector3(1, 1f, 1);
            boss.sprite = boss_all[1];
            nv1.text = "x5";
            nv2.text = "x4";
            sl1.text = chon_int + "/5";
            sl2.text = InGameUIControls.tho_int + "/4";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (chon_int >= 5 && InGameUIControls.tho_int >= 4 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 4 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 5 uses soixam_int with boss_all[3] at scale 1.5. Both targets are 5, so tho_int
        // must stay at its starting value of 5 to avoid a loss.
        if (idLevel == 5)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[3];
            nv1.text = "x5";
            nv2.text = "x5";
            sl1.text = soixam_int + "/5";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (soixam_int >= 5 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 6 uses daibang_int with boss_all[5] at scale 1.2. The targets are 3 and 5.
        if (idLevel == 6)
        {
            boss.transform.localScale = new Vector3(1.2f, 1, 1);
            boss.sprite = boss_all[5];
            nv1.text = "x3";
            nv2.text = "x5";
            sl1.text = daibang_int + "/3";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (daibang_int >= 3 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 7 has the same sprite, scale and targets as level 5: soixam_int 5 and tho_int 5.
        if (idLevel == 7)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[3];
            nv1.text = "x5";
            nv2.text = "x5";
            sl1.text = soixam_int + "/5";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (soixam_int >= 5 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 8 uses chon_int with boss_all[1] at scale 1. The targets are 3 and 2. tho_int can
        // fall from 5 to 2 and still win. At 1 it loses.
        if (idLevel == 8)
        {
            boss.transform.localScale = new Vector3(1, 1f, 1);
            boss.sprite = boss_all[1];
            nv1.text = "x3";
            nv2.text = "x2";
            sl1.text = chon_int + "/3";
            sl2.text = InGameUIControls.tho_int + "/2";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (chon_int >= 3 && InGameUIControls.tho_int >= 2 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 2 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 9 uses daibang_int with boss_all[5] at scale 1.2. The targets are 3 and 4.
        if (idLevel == 9)
        {
            boss.transform.localScale = new Vector3(1.2f, 1, 1);
            boss.sprite = boss_all[5];
            nv1.text = "x3";
            nv2.text = "x4";
            sl1.text = daibang_int + "/3";
            sl2.text = InGameUIControls.tho_int + "/4";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (daibang_int >= 3 && InGameUIControls.tho_int >= 4 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 4 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 10 uses daibang_int with boss_all[5] at scale 1.2. Both targets are 5.
        if (idLevel == 10)
        {
            boss.transform.localScale = new Vector3(1.2f, 1, 1);
            boss.sprite = boss_all[5];
            nv1.text = "x5";
            nv2.text = "x5";
            sl1.text = daibang_int + "/5";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (daibang_int >= 5 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 11 uses soixam_int with boss_all[3] at scale 1.5. The targets are 6 and 3.
        if (idLevel == 11)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[3];
            nv1.text = "x6";
            nv2.text = "x3";
            sl1.text = soixam_int + "/6";
            sl2.text = InGameUIControls.tho_int + "/3";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (soixam_int >= 6 && InGameUIControls.tho_int >= 3 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 3 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 12 uses chon_int with boss_all[1] at scale 1. The targets are 8 and 2.
        if (idLevel == 12)
        {
            boss.transform.localScale = new Vector3(1f, 1, 1);
            boss.sprite = boss_all[1];
            nv1.text = "x8";
            nv2.text = "x2";
            sl1.text = chon_int + "/8";
            sl2.text = InGameUIControls.tho_int + "/2";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (chon_int >= 8 && InGameUIControls.tho_int >= 2 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 2 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 13 uses soido_int with boss_all[2] at scale 1.5. The targets are 10 and 5. The
        // first target's text reads "x10" and its progress, e.g., "7/10".
        if (idLevel == 13)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[2];
            nv1.text = "x10";
            nv2.text = "x5";
            sl1.text = soido_int + "/10";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (soido_int >= 10 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 14 matches level 13 except the tho_int threshold is 4, so a single drop from 5 is
        // still allowed.
        if (idLevel == 14)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[2];
            nv1.text = "x10";
            nv2.text = "x4";
            sl1.text = soido_int + "/10";
            sl2.text = InGameUIControls.tho_int + "/4";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (soido_int >= 10 && InGameUIControls.tho_int >= 4 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 4 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 15 uses daibang_int with boss_all[5] at scale 1.2. The targets are 7 and 4.
        if (idLevel == 15)
        {
            boss.transform.localScale = new Vector3(1.2f, 1, 1);
            boss.sprite = boss_all[5];
            nv1.text = "x7";
            nv2.text = "x4";
            sl1.text = daibang_int + "/7";
            sl2.text = InGameUIControls.tho_int + "/4";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (daibang_int >= 7 && InGameUIControls.tho_int >= 4 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                // Playing the sound, calling UpdateLevel and setting timeScale to 0 are all inside
                // the once-only guard. Moving them outside it would repeat them on every frame of
                // the countdown.
                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;

                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 4 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 16 uses chon_int with boss_all[1] at scale 1. The targets are 6 and 5.
        if (idLevel == 16)
        {
            boss.transform.localScale = new Vector3(1f, 1, 1);
            boss.sprite = boss_all[1];
            nv1.text = "x6";
            nv2.text = "x5";
            sl1.text = chon_int + "/6";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (chon_int >= 6 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 17 uses soixam_int with boss_all[3] at scale 1.5. The targets are 7 and 4.
        if (idLevel == 17)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[3];
            nv1.text = "x7";
            nv2.text = "x4";
            sl1.text = soixam_int + "/7";
            sl2.text = InGameUIControls.tho_int + "/4";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (soixam_int >= 7 && InGameUIControls.tho_int >= 4 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 4 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 18 has the same sprite, scale and targets as level 12: chon_int 8 and tho_int 2.
        if (idLevel == 18)
        {
            boss.transform.localScale = new Vector3(1f, 1, 1);
            boss.sprite = boss_all[1];
            nv1.text = "x8";
            nv2.text = "x2";
            sl1.text = chon_int + "/8";
            sl2.text = InGameUIControls.tho_int + "/2";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (chon_int >= 8 && InGameUIControls.tho_int >= 2 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 2 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 19 uses dieuhau_int with boss_all[4] at scale 1.5. Both targets are 3.
        if (idLevel == 19)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[4];
            nv1.text = "x3";
            nv2.text = "x3";
            sl1.text = dieuhau_int + "/3";
            sl2.text = InGameUIControls.tho_int + "/3";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (dieuhau_int >= 3 && InGameUIControls.tho_int >= 3 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 3 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 20 uses daibang_int with boss_all[5] at scale 1.2. The targets are 10 and 5.
        if (idLevel == 20)
        {
            boss.transform.localScale = new Vector3(1.2f, 1, 1);
            boss.sprite = boss_all[5];
            nv1.text = "x10";
            nv2.text = "x5";
            sl1.text = daibang_int + "/10";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (daibang_int >= 10 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 21 uses daibang_int with boss_all[5] at scale 1.2. The targets are 6 and 5.
        if (idLevel == 21)
        {
            boss.transform.localScale = new Vector3(1.2f, 1, 1);
            boss.sprite = boss_all[5];
            nv1.text = "x6";
            nv2.text = "x5";
            sl1.text = daibang_int + "/6";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (daibang_int >= 6 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 22 uses dieuhau_int with boss_all[4] at scale 1.5. The targets are 5 and 4.
        if (idLevel == 22)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[4];
            nv1.text = "x5";
            nv2.text = "x4";
            sl1.text = dieuhau_int + "/5";
            sl2.text = InGameUIControls.tho_int + "/4";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (dieuhau_int >= 5 && InGameUIControls.tho_int >= 4 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 4 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 23 uses daibang_int with boss_all[5] at scale 1.2. The targets are 8 and 2.
        if (idLevel == 23)
        {
            boss.transform.localScale = new Vector3(1.2f, 1, 1);
            boss.sprite = boss_all[5];
            nv1.text = "x8";
            nv2.text = "x2";
            sl1.text = daibang_int + "/8";
            sl2.text = InGameUIControls.tho_int + "/2";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (daibang_int >= 8 && InGameUIControls.tho_int >= 2 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 2 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 24 uses chon_int with boss_all[1] at scale 1. The targets are 6 and 3.
        if (idLevel == 24)
        {
            boss.transform.localScale = new Vector3(1f, 1, 1);
            boss.sprite = boss_all[1];
            nv1.text = "x6";
            nv2.text = "x3";
            sl1.text = chon_int + "/6";
            sl2.text = InGameUIControls.tho_int + "/3";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (chon_int >= 6 && InGameUIControls.tho_int >= 3 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 3 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 25 uses soido_int with boss_all[2] at scale 1.5. The targets are 7 and 5.
        if (idLevel == 25)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[2];
            nv1.text = "x7";
            nv2.text = "x5";
            sl1.text = soido_int + "/7";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (soido_int >= 7 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 26 has the same sprite, scale and targets as levels 5 and 7: soixam_int 5 and
        // tho_int 5.
        if (idLevel == 26)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[3];
            nv1.text = "x5";
            nv2.text = "x5";
            sl1.text = soixam_int + "/5";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (soixam_int >= 5 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 27 uses dieuhau_int with boss_all[4] at scale 1.5. Both targets are 5.
        if (idLevel == 27)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[4];
            nv1.text = "x5";
            nv2.text = "x5";
            sl1.text = dieuhau_int + "/5";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (dieuhau_int >= 5 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 28 uses soido_int with boss_all[2] at scale 1.5. The targets are 10 and 2. This
        // gives the widest margin: tho_int may fall from 5 to 2.
        if (idLevel == 28)
        {
            boss.transform.localScale = new Vector3(1.5f, 1, 1);
            boss.sprite = boss_all[2];
            nv1.text = "x10";
            nv2.text = "x2";
            sl1.text = soido_int + "/10";
            sl2.text = InGameUIControls.tho_int + "/2";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (soido_int >= 10 && InGameUIControls.tho_int >= 2 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 2 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 29 has the same sprite, scale and targets as level 6: daibang_int 3 and tho_int 5.
        if (idLevel == 29)
        {
            boss.transform.localScale = new Vector3(1.2f, 1, 1);
            boss.sprite = boss_all[5];
            nv1.text = "x3";
            nv2.text = "x5";
            sl1.text = daibang_int + "/3";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            if (daibang_int >= 3 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }

        // Level 30 has the same sprite, scale and targets as level 20: daibang_int 10 and tho_int
        // 5.
        if (idLevel == 30)
        {
            boss.transform.localScale = new Vector3(1.2f, 1, 1);
            boss.sprite = boss_all[5];
            nv1.text = "x10";
            nv2.text = "x5";
            sl1.text = daibang_int + "/10";
            sl2.text = InGameUIControls.tho_int + "/5";
            sl3.text = SpwanbossManager.key_int + "/1";
            // The win requirement here is daibang_int reaching 10. At 9 with key_int 1, the level
            // keeps running until one more is counted or tho_int drops below 5.
            if (daibang_int >= 10 && InGameUIControls.tho_int >= 5 && SpwanbossManager.key_int == 1)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundWin.Play();
                    FileManager.UpdateLevel(idLevel);
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_Win.SetActive(true);

                }
            }
            if (InGameUIControls.tho_int < 5 && checkques == false)
            {
                checkwg = true;

                if (Time.timeScale == 1)
                {
                    soundGameOver.Play();
                    Time.timeScale = 0;
                }
                if (timefinsh > 0)
                {
                    panel_Question.SetActive(true);

                }
                if (timefinsh <= 0)
                {
                    panel_Question.SetActive(false);
                    panel_GameOver.SetActive(true);

                }
            }
        }
    }

    /// <summary>
    /// Public and parameterless, so a UI event can call it. It hands the next level number to
    /// LevelManager, e.g. 4 when leaving level 3.
    /// </summary>
    public void onClickNextlevel()
    {
        // The counters are cleared here as well as in Start, so they are already zero before
        // LevelManager.OnLevelCLick1 runs.
        soido_int = 0; soixam_int = 0; chuot_int = 0; chon_int = 0; dieuhau_int = 0; daibang_int = 0;
        // Time.timeScale is a global setting that this class left at 0 after the result. It
        // persists across scene loads, so it is restored to 1 before moving on.
        Time.timeScale = 1;
        LevelManager.OnLevelCLick1(idLevel + 1);
    }
}

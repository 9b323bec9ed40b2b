/*
 * Runs a timed first-launch tutorial while the PlayerPrefs key firstRun is 0. Awake finds the
 * gameplay objects and stops the countdown. Start moves those objects to the fader's z + 1 and
 * enters phase 1. Update then steps a phase counter: the first completed tap starts a clock, and
 * at fixed offsets from it one element at a time is moved to z - 1, pointed at by the hand, and
 * captioned in Spanish or English. Phase 5 restores normal play, loads level1-1 and sets firstRun
 * to 1. When firstRun is nonzero, Update only removes the fader and hand holder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OnFirstRun : MonoBehaviour {
    GameObject handHolder, hand, fader;
    public GameObject cannon;
    GameObject target, timeBonus, bullets, timer, end, bc, bs, crosshair;

    GameObject cannonDefault, targetDefault, timeBonusDefault, bulletsDefault, timerDefault, endDefault, bcDefault, bsDefault;

    /// <summary>
    /// phase: 0 before Start, 1 waiting for a tap, 2 bullets counter, 3 time bonus, 4 target, 5
    /// restore and leave.
    /// </summary>
    private int phase = 0, touches=0;
    /// <summary>
    /// Holds Time.fixedTime at the end of the tap; every later deadline is an offset from it.
    /// </summary>
    private float lastTime;
    private int time;
	// Use this for initialization
	void Awake () {
        handHolder = GameObject.Find("HandHolder");
        hand = GameObject.Find("Hand");
        fader = GameObject.Find("Fader");
        this.target = GameObject.FindGameObjectWithTag("Finish");
        timeBonus = GameObject.FindGameObjectWithTag("bonusTime");
        bullets = GameObject.FindGameObjectWithTag("bullets");
        timer = GameObject.FindGameObjectWithTag("timer");
        end = GameObject.FindGameObjectWithTag("end");
        // Stopped in Awake, before Start runs anywhere in the scene. Phase 5 turns it back on.
        timer.GetComponent<CountDownTimer>().timeIsRunning = false;
        bc = GameObject.FindGameObjectWithTag("bc");
        bs = GameObject.FindGameObjectWithTag("bs");
        crosshair = GameObject.Find("Crosshair");

        // These hold references to the same objects, not copies of their position or state.
        cannonDefault = cannon;
        targetDefault = this.target;
        timeBonusDefault = timeBonus;
        bulletsDefault = bullets;
        timerDefault = timer;
        endDefault = end;
        bcDefault = bc;
        bsDefault = bs;
    }

    // Use this for initialization
    void Start () {

        
        if (PlayerPrefs.GetInt("firstRun") == 0)
        {
            // Places each piece at the fader's z + 1. Later phases move the piece they present to
            // z - 1, and the cannon and time bonus are moved back to z + 1 afterwards.
            cannon.transform.position = new Vector3(cannon.transform.position.x, cannon.transform.position.y, fader.transform.position.z + 1);
            this.target.transform.position = new Vector3(this.target.transform.position.x, this.target.transform.position.y, fader.transform.position.z + 1);
            timeBonus.transform.position = new Vector3(timeBonus.transform.position.x, timeBonus.transform.position.y, fader.transform.position.z + 1);
            bullets.transform.position = new Vector3(bullets.transform.position.x, bullets.transform.position.y, fader.transform.position.z + 1);
            bc.transform.position = new Vector3(bc.transform.position.x, bc.transform.position.y, fader.transform.position.z + 1);
            bs.transform.position = new Vector3(bs.transform.position.x, bs.transform.position.y, fader.transform.position.z + 1);

            phase = 1;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("firstRun") == 0)
        {

            // Reset to 10 on every tutorial frame, so the countdown stays at its starting value
            // until phase 5.
            timer.GetComponent<CountDownTimer>().time = 10;

            Debug.Log(phase);

            
            // Phase 1 state is reapplied every frame until a tap ends. Animations and colliders
            // are off, the cannon sits at z - 1 with freeShoot on, and the caption is shown.
            if (phase == 1)
            {
                bc.GetComponent<Animator>().enabled = false;
                bullets.GetComponent<Text>().text = string.Empty;
                timer.GetComponent<CountDownTimer>().timeIsRunning = false;
                this.target.GetComponent<Animator>().enabled = false;
                timeBonus.GetComponent<Animator>().enabled = false;
                cannon.transform.position = new Vector3(cannon.transform.position.x, cannon.transform.position.y, fader.transform.position.z - 1);
                cannon.GetComponent<PlayerController>().freeShoot = true;
                this.target.GetComponent<BoxCollider>().enabled = false;
                timeBonus.GetComponent<SphereCollider>().enabled = false;
                bc.GetComponent<BoxCollider>().enabled = false;
                bs.GetComponent<SphereCollider>().enabled = false;

                end.transform.position = new Vector3(end.transform.position.x, end.transform.position.y, fader.transform.position.z - 1);
                if (Application.systemLanguage == SystemLanguage.Spanish)
                    end.GetComponent<Text>().text = "Toca para disparar";
                else
                    end.GetComponent<Text>().text = "Tap to shoot";

            }

            // Only the end of the first touch advances the tutorial, and it records lastTime.
            if (Input.touchCount > 0 && phase == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Ended)
                {
                    phase = 2;
                    if (phase == 2)
                    {
                        lastTime = Time.fixedTime;
                    }
                }
            }

            // Nothing changes for 3 s after the tap. From then until +9 s the bullets counter is
            // presented, with the hand 10 units right and 80 down from it. Because the phase
            // checks run in sequence, a phase set here is handled by the next block in the same
            // frame.
            if (phase == 2 && Time.fixedTime > (lastTime + 3))
            {
                cannon.GetComponent<PlayerController>().enabled = false;
                cannon.transform.position = new Vector3(cannon.transform.position.x, cannon.transform.position.y, fader.transform.position.z + 1);

                hand.GetComponent<Animator>().SetTrigger("idle");
                handHolder.GetComponent<Animator>().enabled = false;

                bullets.transform.position = new Vector3(bullets.transform.position.x, bullets.transform.position.y, fader.transform.position.z - 1);
                handHolder.transform.position = new Vector3(bullets.transform.position.x + 10, bullets.transform.position.y - 80, handHolder.transform.position.z);
                if (Application.systemLanguage == SystemLanguage.Spanish)
                    end.GetComponent<Text>().text = "Cantidad de balas";
                else
                    end.GetComponent<Text>().text = "Amount of bullets";

                if (Time.fixedTime > (lastTime + 9))
                {
                    phase = 3;
                }
            }
            // Time-bonus step from +9 s to +14 s. With lastTime 5 it lasts until fixedTime passes
            // 19, then the bonus goes back to z + 1.
            if (phase == 3)
            {

                timeBonus.transform.position= new Vector3(timeBonus.transform.position.x, timeBonus.transform.position.y, fader.transform.position.z - 1);

                timeBonus.GetComponent<Animator>().enabled = true;
                handHolder.transform.position = new Vector3(timeBonus.transform.position.x + 20 , timeBonus.transform.position.y - 80, handHolder.transform.position.z);
                if (Application.systemLanguage == SystemLanguage.Spanish)
                    end.GetComponent<Text>().text = "Destruye para\nmás tiempo";
                else
                    end.GetComponent<Text>().text = "Shoot to get more time";
                if (Time.fixedTime > (lastTime + 14))
                {
                    timeBonus.GetComponent<Animator>().enabled = false;
                    timeBonus.transform.position = new Vector3(timeBonus.transform.position.x, timeBonus.transform.position.y, fader.transform.position.z + 1);

                    phase = 4;
                }
            }

            // Target step: the first caption shows from +14 s and changes after +17 s. After +19 s
            // the crosshair is hidden and phase 5 starts, which is fixedTime 24 when lastTime is
            // 5.
            if (phase == 4)
            {
            

            this.target.transform.position = new Vector3(this.target.transform.position.x, this.target.transform.position.y, fader.transform.position.z - 1);
            handHolder.transform.position = new Vector3(this.target.transform.position.x + 20, this.target.transform.position.y - 60, handHolder.transform.position.z);

            if (Application.systemLanguage == SystemLanguage.Spanish)
                    end.GetComponent<Text>().text = "Este es el objetivo";
                else
                    end.GetComponent<Text>().text = "This is the target";

                this.target.GetComponent<Animator>().enabled = true;
                crosshair.GetComponent<SpriteRenderer>().enabled = true;
                if (Time.fixedTime > (lastTime + 17))
                {
                    if (Application.systemLanguage == SystemLanguage.Spanish)
                        end.GetComponent<Text>().text = "Destrúyelo rápido";
                    else
                        end.GetComponent<Text>().text = "Shoot it quickly";
                }
                if (Time.fixedTime > (lastTime + 19))
                {
                    crosshair.GetComponent<SpriteRenderer>().enabled = false; 
                    phase = 5;
                }
            }

            // Restores normal play in one frame by re-enabling what phase 1 turned off, setting
            // bullets to 3 and the timer to 10 and running. LoadScene does not interrupt this
            // method, so the firstRun write below still happens and the tutorial does not replay.
            if (phase == 5)
            {
                end.GetComponent<Text>().text = string.Empty;
                Destroy(fader);
                Destroy(handHolder);
                cannon.GetComponent<PlayerController>().enabled = true;

                bc.GetComponent<Animator>().enabled = true;
                bullets.GetComponent<Text>().text = "3";
                timer.GetComponent<CountDownTimer>().timeIsRunning = true;
                timer.GetComponent<CountDownTimer>().time = 10;
                this.target.GetComponent<Animator>().enabled = true;
                timeBonus.GetComponent<Animator>().enabled = true;
                cannon.GetComponent<PlayerController>().freeShoot = false;
                this.target.GetComponent<BoxCollider>().enabled = true;
                timeBonus.GetComponent<SphereCollider>().enabled = true;
                bc.GetComponent<BoxCollider>().enabled = true;
                bs.GetComponent<SphereCollider>().enabled = true;

                            SceneManager.LoadScene("level1-1");
            PlayerPrefs.SetInt("firstRun", 1);

            }
        }
        else
        {
            // This branch runs on every frame once firstRun is nonzero.
            Destroy(fader);
            Destroy(handHolder);
        }
        

    }

    /// <summary>
    /// Yields one wait of the given seconds; it only has an effect when started with
    /// StartCoroutine.
    /// </summary>
    private IEnumerator wait(int seconds)
    {
        yield return new WaitForSeconds(seconds);
    }
}

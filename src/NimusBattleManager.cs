/*
 * Runs a three-hit boss fight against Nimus, with hitCount choosing the phase that InitiateBattle
 * starts. With no hits, Phase1 throws a pooled bomb about every three seconds while the player is
 * "Running" and calls InitiateBattle again; after six tosses Nimus becomes vulnerable. Each call
 * to NimusHit raises hitCount, plays audio, resets the per-phase state and starts the next phase.
 * After the first hit, Update counts running time on level 5 and makes Nimus vulnerable once 40
 * seconds have built up. ResetFight puts the counters and Nimus_Controller flags back to their
 * starting values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NimusBattleManager : MonoBehaviour
{
    public static NimusBattleManager instance;

    public Transform nimus;
    public Animation animatedNimus;
    /// <summary>
    /// Counts hits on Nimus; 0, 1 and 2 choose the phase in InitiateBattle.
    /// </summary>
    [System.NonSerialized]
    public int hitCount;

    public GameObject[] bombs;
    /// <summary>
    /// Bombs actually thrown during the first phase; six of them end the bombing.
    /// </summary>
    [System.NonSerialized]
    public int bombTossCount;
    [System.NonSerialized]
    public bool isBombing;

    [System.NonSerialized]
    public float laserTimer;
    /// <summary>
    /// Set once the 40-second laser timer has run out, so that Phase2 makes Nimus vulnerable.
    /// </summary>
    [System.NonSerialized]
    public bool canHit2;
    private bool canCountLaser;

    [System.NonSerialized]
    public bool nimusDefeated;

    /// <summary>
    /// The first child of each object tagged "Laser" that is active when Awake runs.
    /// </summary>
    private List<GameObject> lasers = new List<GameObject>();

    private void Awake()
    {
        instance = this;

        GameObject[] gos = GameObject.FindGameObjectsWithTag("Laser");

        foreach (GameObject go in gos)
        {
            lasers.Add(go.transform.GetChild(0).gameObject);
        }

        nimusDefeated = false; 
    }

    /// <summary>
    /// Picks a random start index and walks forward cyclically from the next slot, stopping at the
    /// first inactive bomb. If it wraps back to the start, it stops there and uses that slot; with
    /// 3 bombs and a start of 1, it checks 2, then 0, then settles on 1. If every bomb is active,
    /// it returns an active one, which is then thrown again. An empty array fails on indexing.
    /// </summary>
    private GameObject SpawnBomb()
    {
        int n = Random.Range(0, bombs.Length);
        int start = n;
        bool found = false;

        while (found == false)
        {
            found = true;

            if (n < bombs.Length - 1)
            {
                n++;
            }
            else
            {
                n = 0;
            }

            if (n == start)
            {
                break;
            }

            if (bombs[n].activeSelf)
            {
                found = false;
            }
        }

        if (!bombs[n].activeSelf)
        {
            bombs[n].SetActive(true);
            
        }
        

        return bombs[n];
    }

    /// <summary>
    /// Entry point for each phase; with three or more hits no case matches and nothing starts.
    /// </summary>
    public void InitiateBattle()
    {
        switch (hitCount)
        {
            case 0:
                // When the player is not "Running", neither branch runs, and the bombing chain
                // stops until something calls InitiateBattle again.
                if (bombTossCount < 6 && Player_Controller.instance.state == "Running")
                {
                    StartCoroutine(Phase1(true));
                }
                else if (bombTossCount >= 6 && Player_Controller.instance.state == "Running")
                {
                    StartCoroutine(Phase1(false));
                }
                break;

            case 1:
                if (!canHit2)
                {
                    StartCoroutine(Phase2(false));
                }
                else
                {
                    StartCoroutine(Phase2(true));
                }
                
                break;
            case 2:
                StartCoroutine(Phase3());
                break;
        }
    }

    private IEnumerator Phase1(bool canBomb)
    {
        
        if (canBomb)
        {
            
            yield return new WaitForSeconds(3);

            if (Player_Controller.instance.state == "Running")
            {
                // A bomb is only thrown on track pieces of type none or postTurn, but the loop
                // goes on either way, so skipped tosses do not count toward six.
                if (Player_Controller.instance.current_piece.type.Equals(TriggerState.none) || Player_Controller.instance.current_piece.type.Equals(TriggerState.postTurn))
                {
                    ThrowBomb(SpawnBomb());
                }

                InitiateBattle();
            }
            else
            {
                // This stops every coroutine on this component, a pending ResetToss included, so
                // isBombing can stay true.
                StopAllCoroutines();
            }
        }
        else
        {
            yield return new WaitForSeconds(1);

            nimus.GetComponent<Nimus_Controller>().vulnerable = true;
        }
    }

    private IEnumerator Phase2(bool hit)
    {
        if (!hit)
        {
            yield return new WaitForSeconds(1);

            // Turns off collisions between layers 9 and 10 for the whole physics scene until
            // Phase3 turns them back on.
            Physics.IgnoreLayerCollision(9, 10, true);
        }
        else
        {
            yield return new WaitForSeconds(1);

            nimus.GetComponent<Nimus_Controller>().vulnerable = true;
        }
    }

    private IEnumerator Phase3()
    {
        yield return new WaitForSeconds(1);
        Physics.IgnoreLayerCollision(9, 10, false);
        // Sets the player's running speed to 60 once the last phase begins.
        Player_Controller.instance.running_speed = 60.0f;
    }

    private void ThrowBomb(GameObject bomb)
    {
        bombTossCount++;
        // Pushes the bomb down with the default force mode and then lets gravity carry it.
        bomb.GetComponent<Rigidbody>().AddForce(new Vector3(0, -1, 0) * 2000);
        bomb.GetComponent<Rigidbody>().useGravity = true;
        isBombing = true;

        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimusIgnite);

        // Started by name, so the coroutine can also be stopped by that name.
        StartCoroutine("ResetToss", animatedNimus["Nimus_DropBomb"].length);
    }

    private IEnumerator ResetToss(float t)
    {
        yield return new WaitForSeconds(t);
        isBombing = false;
    }

    public IEnumerator NimusHit()
    {
        hitCount++;

        nimus.GetComponent<Nimus_Controller>().nimusHit = true;
        
        switch (hitCount)
        {
            case 1:
                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimusHit1);

                yield return new WaitForSeconds(1);

                nimus.GetComponent<Nimus_Controller>().nimusHit = false;
                // Nimus speeds up to 1.5 times the player's current running speed.
                nimus.GetComponent<Nimus_Controller>().speed = Player_Controller.instance.running_speed * 1.5f;

                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.youGotLucky);
                
                bombTossCount = 0;
                isBombing = false;
                Physics.IgnoreLayerCollision(9, 14, false);
                
                // hitCount is now 1, so this starts Phase2; canHit2 decides whether Nimus is made
                // vulnerable or layers 9 and 10 stop colliding.
                InitiateBattle();

                yield return new WaitForSeconds(6);

                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_StopMe);

                break;
            case 2:
                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimusHit2);

                // Turns off collisions between layers 9 and 14, which the first hit had turned on.
                Physics.IgnoreLayerCollision(9, 14, true);
                laserTimer = 0.0f;

                yield return new WaitForSeconds(1);

                nimus.GetComponent<Nimus_Controller>().nimusHit = false;
                nimus.GetComponent<Nimus_Controller>().speed = Player_Controller.instance.running_speed * 1.5f;

                AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimusEnough);
                
                // Only the renderers are hidden; the laser objects stay active.
                foreach (GameObject go in lasers)
                {
                    if (go.activeSelf)
                    {
                        go.GetComponent<Renderer>().enabled = false;
                        Renderer[] children = go.GetComponentsInChildren<Renderer>();
                        foreach (Renderer child in children)
                        {
                            child.enabled = false;
                            
                        }
                    }
                }

                // hitCount is now 2, so this starts Phase3.
                InitiateBattle();
                break; 
        }
    }

    private void Update()
    {
        // The laser timer only runs on RealLevel 5 and only between the first and second hits.
        if (TrackPool.instance.RealLevel == 5)
        {
            if (hitCount == 1)
            {
                if (Player_Controller.instance.state == "Running")
                {
                    canCountLaser = true;
                }
                else
                {
                    canCountLaser = false;
                }

                if (canCountLaser)
                {
                    // Time builds up only while the player is running; 25 seconds, a stop, then 15
                    // more seconds reach the 40-second threshold.
                    laserTimer += 1.0f * Time.deltaTime;
                }

                // The !canHit2 check makes Nimus vulnerable only once per fight.
                if (laserTimer >= 40.0f && !canHit2)
                {
                    nimus.GetComponent<Nimus_Controller>().vulnerable = true;
                    canHit2 = true;
                }
            }
        }
    }

    /// <summary>
    /// Restores the fight counters and Nimus_Controller flags; isBombing and the layer collision
    /// settings are not touched here.
    /// </summary>
    public void ResetFight()
    {
        nimus.GetComponent<NimusReset>().Reset();
        hitCount = 0;
        bombTossCount = 0;
        nimusDefeated = false;
        laserTimer = 0.0f;
        canHit2 = false;

        nimus.GetComponent<Nimus_Controller>().bossFight = false;
        nimus.GetComponent<Nimus_Controller>().inFrontOfPlayer = true;
        nimus.GetComponent<Nimus_Controller>().canResetPosition = true;
        nimus.GetComponent<Nimus_Controller>().speedTrigger = false;
        nimus.GetComponent<Nimus_Controller>().nimusHit = false;
        nimus.GetComponent<Nimus_Controller>().vulnerable = false;
        nimus.GetComponent<Nimus_Controller>().canRun = true;
    }

    public IEnumerator DeactivateNimus()
    {
        // Nimus is set to a fixed speed of 80 and deactivated three seconds later.
        nimus.GetComponent<Nimus_Controller>().speed = 80.0f;
        yield return new WaitForSeconds(3);
        nimus.gameObject.SetActive(false);
    }
}

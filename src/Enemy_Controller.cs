/*
 * Runs one enemy soldier. Start picks weapon, life, damage and animation speed from EnemyType and
 * may start a walk-and-turn patrol. Once Alert is set, FixedUpdate stops the patrol and branches
 * on EnemyDestination, either walking the NavMeshAgent to Des_Pos before attacking or attacking
 * where it stands. Attack then loops between the Call_Fire and Call_StopFire coroutines, with
 * cover moves and collider resizing, until StopAllCoroutines or death. The public muzzle methods
 * spawn Bullet objects that carry BulletDamage, and Damage lowers Life and the health bar until
 * Die swaps in the dead body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class Enemy_Controller : MonoBehaviour
{
    Animator Enemy_Anim;
    public GameObject Enemy_Body, Player, PlayerBody, EnemyBody, PistolMuzzleFlash, RifleMuzzleFlash, Bullet;
    public GameObject DestroyedBody, DeadBody, DeadModel, Model, EnemyNosel, EnemyHealth, PlayerBodyRuntime;
    public GameObject Des_Pos, EnemyLife;
    public GameObject[] EnemyWeapon, DeadBody_Weapon;

    /// <summary>
    /// AnimSpeed replaces the base animator speed of 0.85 once the soldier reaches Des_Pos and
    /// starts attacking.
    /// </summary>
    private float Dis, AnimSpeed;
    public bool StandBy, FC_Check, GameOver, FirstTime, Dead, Exploded, DieCheck, PA_Check;
    /// <summary>
    /// BulletDamage is copied onto each spawned Bullet, which passes it on when it hits the object
    /// named Player.
    /// </summary>
    float Fire, StopFire, Dis1, Dis2, BulletDamage;
    /// <summary>
    /// Right and Left are raised by Call_StopFire and read each physics step by Enemy_Behaviour to
    /// slide the soldier sideways. Reached and Movement_Check make the arrival-to-attack switch
    /// happen only once.
    /// </summary>
    public bool Right, Left, Movement_Check, Reached, Alert, OnAlert, PatrolingEnemy, MoveFro;
    /// <summary>
    /// EnemyType indexes EnemyWeapon, DeadBody_Weapon and EnemyFire, so each of those arrays needs
    /// an entry for every type in use.
    /// </summary>
    public int EnemyType, Life, EnemyDestination;
    public AudioClip[] EnemyFire, EnemyDie;
    public NavMeshAgent EnemySoldier_Nav;
    float EnemySpeed = 3.5f;
    RaycastHit hit;
    /// <summary>
    /// Holds the newest Move iterator so FixedUpdate can stop the patrol when the alert begins.
    /// </summary>
    IEnumerator patrol;
    
    // Use this for initialization
    void Start ()
    {
        Enemy_Anim = gameObject.GetComponent<Animator>();
        Player = GameObject.Find("Player");
        // PlayerBodyRuntime starts as the Player object, and the muzzle methods only fire while
        // its name is still "Player".
        PlayerBodyRuntime = Player;
        PlayerBody = GameObject.Find("PlayerPlayerBody");
        EnemySoldier_Nav = gameObject.GetComponent<NavMeshAgent>();
        FirstTime = true;
        // Types 0 to 4 are handled. Any other value activates no weapon and leaves Life,
        // BulletDamage and EnemyNosel at their defaults.
        switch (EnemyType)
        {
            case 0:
                EnemyWeapon[0].SetActive(true);
                DeadBody_Weapon[0].SetActive(true);
                EnemyNosel = EnemyWeapon[0].transform.Find("Nosel").gameObject;
                Enemy_Anim.SetInteger("Weapons", 1);
                // With integer bounds Random.Range excludes the maximum, so this picks 0 or 1.
                Enemy_Anim.SetInteger("StartAnim", Random.Range(0, 2));
                StopFire = 0.5f;
                Fire = 2.5f;
                Life = 40;
                BulletDamage = 0.05f;
                AnimSpeed = 1f;
                // The lookup runs before SetActive(false) because the search skips inactive
                // objects, so hiding the flash first would make it unfindable.
                PistolMuzzleFlash = OwnMuzzleFlash();
                PistolMuzzleFlash.SetActive(false);
                break;
            case 1:
                EnemyWeapon[1].SetActive(true);
                DeadBody_Weapon[1].SetActive(true);
                EnemyNosel = EnemyWeapon[1].transform.Find("Nosel").gameObject;
                Enemy_Anim.SetInteger("Weapons", 1);
                Enemy_Anim.SetInteger("StartAnim", Random.Range(0, 2));

                StopFire = 1f;
                Fire = 2f;
                Life = 40;
                BulletDamage = 0.1f;
                AnimSpeed = 1f;

                PistolMuzzleFlash.SetActive(false);
                break;
            case 2:
                EnemyWeapon[2].SetActive(true);
                DeadBody_Weapon[2].SetActive(true);
                EnemyNosel = EnemyWeapon[2].transform.Find("Nosel").gameObject;
                Enemy_Anim.SetInteger("Weapons", 2);
                Enemy_Anim.SetInteger("StartAnim", Random.Range(0, 2));

                StopFire = 1f;
                Fire = 2.5f;
                Life = 60;
                BulletDamage = 0.1f;
                AnimSpeed = 0.8f;

                RifleMuzzleFlash = OwnMuzzleFlash();
                RifleMuzzleFlash.SetActive(false);
                break;
            case 3:
                EnemyWeapon[3].SetActive(true);
                DeadBody_Weapon[3].SetActive(true);
                EnemyNosel = EnemyWeapon[3].transform.Find("Nosel").gameObject;
                Enemy_Anim.SetInteger("Weapons", 2);
                Enemy_Anim.SetInteger("StartAnim", Random.Range(0, 2));

                AnimSpeed = 0.9f;
                StopFire = 1.5f;
                Life = 60;
                Fire = 2f;
                BulletDamage = 0.125f;

                RifleMuzzleFlash = OwnMuzzleFlash();
                RifleMuzzleFlash.SetActive(false);
                break;
            case 4:
                EnemyWeapon[4].SetActive(true);
                DeadBody_Weapon[4].SetActive(true);
                EnemyNosel = EnemyWeapon[4].transform.Find("Nosel").gameObject;
                Enemy_Anim.SetInteger("Weapons", 2);
                Enemy_Anim.SetInteger("StartAnim", Random.Range(0, 2));

                StopFire = 1.5f;
                Fire = 1.5f;
                Life = 60;
                BulletDamage = 0.15f;
                AnimSpeed = 1.2f;

                RifleMuzzleFlash = OwnMuzzleFlash();
                RifleMuzzleFlash.SetActive(false);
                break;
        }

        // The agent stays off until the alert, when FixedUpdate enables it.
        EnemySoldier_Nav.enabled = false;

        if (PatrolingEnemy)
        {
            Enemy_Anim.SetBool("MoveForward", true);
            MovementWalk_Controller();
        }

        // Base speed for every type, until Enemy_Behaviour switches to AnimSpeed.
        Enemy_Anim.speed = 0.85f;
	}

    // The flash tagged Enemy_MuzzleFlash among this soldier's own active children.
    GameObject OwnMuzzleFlash()
    {
        // Returns the first match in hierarchy order, which includes this object's own transform,
        // or null if none matches.
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.CompareTag("Enemy_MuzzleFlash"))
                return child.gameObject;
        }
        return null;
    }

    void Enemy_Texture()
    {

    }
    // Update is called once per frame
    void FixedUpdate ()
    {
        if (!Dead)
        {
            if (Alert)
            {
                // Stops the running patrol; MoveForward is also cleared here each step.
                if (patrol != null)
                    StopCoroutine(patrol);
                Enemy_Anim.SetBool("MoveForward", false);
                // Case 0 enables the agent, cases 1–3 walk to Des_Pos and attack there, and case 4
                // turns to the player and attacks in place.
                switch (EnemyDestination)
                {
                    case 0:
                        if (!OnAlert)
                        {
                            EnemySoldier_Nav.enabled = true;
                            OnAlert = true;
                        }
                        break;
                    case 1:
                    case 2:
                    case 3:
                        // On the first alerted step the agent is still disabled, so this call only
                        // applies any sideways slide and does not yet check arrival.
                        if (Des_Pos != null)
                        {
                            Enemy_Behaviour();
                        }
                        if (!OnAlert)
                        {
                            EnemySoldier_Nav.enabled = true;
                        
                            // Des_Pos must be assigned for cases 1–3, because this line reads it
                            // without the check above.
                            EnemySoldier_Nav.SetDestination(Des_Pos.transform.position);
                            OnAlert = true;
                        }
                        EnemySoldier_Nav.stoppingDistance = 0.8f;
                        break;
                    case 4:
                        // Turns every physics step, while the fire loop starts only once because
                        // OnAlert is set.
                        gameObject.transform.LookAt(Player.transform.position);
                        if (!OnAlert)
                        {
                            Enemy_Anim.SetBool("Attack", true);
                            StartCoroutine(Call_Fire());
                            OnAlert = true;
                        }
                        break;
                }
            }
            else if(MoveFro)
            {
                if (!OnAlert)
                {
                    // Walks at 1.25 units per second while MoveFro is true during the patrol's
                    // first 5.5 s.
                    transform.Translate(Vector3.forward * 1.25f * Time.deltaTime);
                }
            }
        }
    }

    void Update()
    {
        
    }

    public void TimetoAlert()
    {
        StartCoroutine(AlertNow());
    }

    public IEnumerator AlertNow()
    {
        // Each call waits a random 0 to 1.2 s, so enemies alerted by the same event start at
        // different moments.
        yield return new WaitForSeconds(Random.Range(0f, 1.2f));
        Alert = true;
    }

    void MovementWalk_Controller()
    {
        MoveFro = true;
        // The cycle is 5.5 s walking and 5 s standing, then a 180° turn and a restart, so about
        // 10.5 s per leg.
        patrol = Move();
        StartCoroutine(patrol);
    }

    IEnumerator Move()
    {
        yield return new WaitForSeconds(5.5f);
        MoveFro = false;
        Enemy_Anim.SetBool("MoveForward", false);
        yield return new WaitForSeconds(5f);
        Enemy_Anim.SetBool("MoveForward", true);
        transform.Rotate(0, 180, 0);
        // The restart runs from inside Move, so patrol always points at the newest iterator, and
        // the old one ends right after this call.
        MovementWalk_Controller();
    }

    void Enemy_Behaviour()
    {
        if (EnemySoldier_Nav.isActiveAndEnabled == true)
        {
            // Reached is only set after the agent has reported more than 1 unit left, so a zero
            // reading before any walking does not trigger the attack.
            if (EnemySoldier_Nav.remainingDistance > 1 && !Movement_Check)
            {
                Enemy_Anim.SetBool("Walk", true);
                Reached = true;
                gameObject.transform.LookAt(Des_Pos.transform.position);
            }
            else if (!Movement_Check && Reached)
            {
                Enemy_Anim.SetBool("Walk", false);
                Enemy_Anim.speed = AnimSpeed;
                Enemy_Anim.SetBool("Attack", true);
                StartCoroutine(Call_Fire());
                // The agent is turned off so it stops steering, and from here the transform is
                // moved only by the slides and LookAt calls below.
                EnemySoldier_Nav.enabled = false;
                Movement_Check = true;
            }
        }
        if (Right)
        {
            // FixedUpdate calls this, where Time.deltaTime is the fixed step, so the slide is 1
            // unit per second in local space.
            transform.Translate(Vector3.right * Time.deltaTime * 1);
        }
        if (Left)
        {
            transform.Translate(Vector3.left * Time.deltaTime * 1);
        }
        if (Movement_Check)
        {
            gameObject.transform.LookAt(Player.transform.position);
        }
        
    }

    void Enemy0_Behavior()
    {
        gameObject.transform.LookAt(Player.transform.position);
        // Beyond 15 units it walks and stops every coroutine, including the fire loop. Within
        // range it restarts the attack once, the first time and again after each walk, with
        // Movement_Check marking that a restart is due.
        if (EnemySoldier_Nav.remainingDistance > 15)
        {
            Enemy_Anim.SetBool("Walk", true);
            Enemy_Anim.SetBool("Attack", false);
            StopAllCoroutines();
            Movement_Check = true;
        }
        else
        {
            if (FirstTime)
            {
                Movement_Check = true;
                FirstTime = false;
            }

            if (Movement_Check)
            {
                Enemy_Anim.SetBool("Attack", true);
                Enemy_Anim.SetBool("Walk", false);
                StartCoroutine(Call_Fire());
                Movement_Check = false;
            }
        }
    }

    /// <summary>
    /// Runs the cover phase for EnemyDestination, then restarts firing. Case 1 crouches for about 5
    /// s in total. Cases 2 and 3 step 2 s one way and 2 s back, which is about 2 units out and
    /// back, taking 2 + 4 + 2 + 1 = 9 s. Other values skip both switches and wait 5 s.
    /// </summary>
    public IEnumerator Call_StopFire()
    {
        switch (EnemyDestination)
        {
            case 0:
                break;
            case 1:
                Enemy_Anim.SetBool("TakeCover", true);
                Enemy_Anim.SetBool("StayinCover", true);
                // Invoke finds the method by name, so renaming Coll_Decrease or Coll_Increase
                // breaks it silently.
                Invoke("Coll_Decrease", 0.5f);
                break;
            case 2:
                Enemy_Anim.SetBool("Right", true);
                Right = true;
                yield return new WaitForSeconds(2);
                Enemy_Anim.SetBool("StayinCover", true);
                Enemy_Anim.SetBool("Right", false);
                Right = false;
                break;
            case 3:
                Enemy_Anim.SetBool("Left", true);
                Left = true;
                yield return new WaitForSeconds(2);
                Enemy_Anim.SetBool("StayinCover", true);
                Enemy_Anim.SetBool("Left", false);
                Left = false;
                break;
        }

        yield return new WaitForSeconds(4f);

        switch (EnemyDestination)
        {
            case 0:
                break;
            case 1:
                Enemy_Anim.SetBool("TakeCover", false);
                Enemy_Anim.SetBool("StayinCover", false);
                break;
            case 2:
                Enemy_Anim.SetBool("StayinCover", false);
                Enemy_Anim.SetBool("Left", true);
                Left = true;
                yield return new WaitForSeconds(2);
                Enemy_Anim.SetBool("Left", false);
                Left = false;
                break;
            case 3:
                Enemy_Anim.SetBool("StayinCover", false);
                Enemy_Anim.SetBool("Right", true);
                Right = true;
                yield return new WaitForSeconds(2);
                Enemy_Anim.SetBool("Right", false);
                Right = false;
                break;
        }


        yield return new WaitForSeconds(1f);
        // The fire and cover coroutines start each other, so the loop runs until StopAllCoroutines
        // or Die. For case 4 one round is 3 s of attack plus 5 s of pause.
        StartCoroutine(Call_Fire());
        Enemy_Anim.SetBool("Attack", true);
        Invoke("Coll_Increase", 0.5f);
    }

    public IEnumerator Call_Fire()
    {
        // Attack stays true for these 3 s, and then the cover phase starts.
        yield return new WaitForSeconds(3f);
        StartCoroutine(Call_StopFire());
        Enemy_Anim.SetBool("Attack", false);
        Enemy_Anim.SetBool("Walk", false);
    }

    public void Coll_Decrease()
    {
        // Crouched, the box top falls from 1.5 (0.8 + 1.4 / 2) to 1.025 (0.5 + 1.05 / 2), so shots
        // aimed above that height miss.
        gameObject.GetComponent<BoxCollider>().size = new Vector3(0.6f, 1.05f, 0.6f);
        gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
    }

    public void Coll_Increase()
    {
        gameObject.GetComponent<BoxCollider>().size = new Vector3(0.6f, 1.4f, 0.6f);
        gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0.8f, 0);
    }

    public void Call_Player_Pistol_Muzzle()
    {
        // When the soldier is dead or the player object has changed, the attack animation is
        // cleared and all coroutines stop, which ends the fire loop.
        if (!Dead && PlayerBodyRuntime.name == "Player")
        {
            if (PistolMuzzleFlash != null)
            {
                PistolMuzzleFlash.SetActive(true);
            }

            // The bullet spawns at the nozzle with no rotation and is then aimed at PlayerBody.
            // The EnemyBullet tag is what makes Bullet deliver Damage to the Player.
            GameObject BulletClone = Instantiate(Bullet, EnemyNosel.transform.position, Quaternion.identity) as GameObject;
            BulletClone.GetComponent<Bullet>().BulletDamage = BulletDamage;
            BulletClone.tag = "EnemyBullet";
            BulletClone.transform.LookAt(PlayerBody.transform.position);

            if (PlayerPrefs.GetString("Sound") != "yes")
                gameObject.GetComponent<AudioSource>().PlayOneShot(EnemyFire[0]);
        }
        else
        {
            Enemy_Anim.SetBool("Attack", false);
            Enemy_Anim.SetBool("Walk", false);
            StopAllCoroutines();
        }
    }

    public void Stop_Player_Pistol_Muzzle()
    {
        if (PistolMuzzleFlash != null)
        {
            PistolMuzzleFlash.SetActive(false);
        }
    }

    public void Call_Player_Rifle_Muzzle()
    {
        if (!Dead && PlayerBodyRuntime.name == "Player")
        {
            RifleMuzzleFlash.SetActive(true);

            GameObject BulletClone;
            // Only types 2–4 copy BulletDamage, so other types fire with whatever damage the
            // prefab holds.
            switch (EnemyType)
            {
                case 2:
                case 3:
                case 4:
                    BulletClone = Instantiate(Bullet, EnemyNosel.transform.position, Quaternion.identity) as GameObject;
                    BulletClone.GetComponent<Bullet>().BulletDamage = BulletDamage;
                    break;

                default:
                    BulletClone = Instantiate(Bullet, EnemyNosel.transform.position, Quaternion.identity) as GameObject;
                    break;
            }
            BulletClone.tag = "EnemyBullet";
            BulletClone.transform.LookAt(PlayerBody.transform.position);

            if (PlayerPrefs.GetString("Sound") != "yes")
                gameObject.GetComponent<AudioSource>().PlayOneShot(EnemyFire[EnemyType]);
        }
        else
        {
            Enemy_Anim.SetBool("Attack", false);
            Enemy_Anim.SetBool("Walk", false);
            StopAllCoroutines();
        }
    }

    public void Stop_Player_Rifle_Muzzle()
    {
        RifleMuzzleFlash.SetActive(false);
    }

    public void Damage(int Damage)
    {
        // The hit that brings Life to zero or below kills.
        if(Life > 0)
        {
            Life -= Damage;
        }
        // DieCheck stops a second Die call on later hits. For type 2 (Life 60) with hits of 20,
        // Life goes 40, 20, 0, and Die runs on the third hit.
        if(Life <= 0 && !DieCheck)
        {
            Die();
        }

        // The bar shrinks by a fixed step whatever the damage amount. From a scale of 1 it empties
        // after five hits for types 0 and 1 and after ten for the others.
        if (EnemyType == 0 || EnemyType == 1)
        {
            EnemyLife.GetComponent<RectTransform>().localScale -= new Vector3(0.2f, 0, 0);
        }
        else
        {
            EnemyLife.GetComponent<RectTransform>().localScale -= new Vector3(0.1f, 0, 0);
        }
    }

    public void Die()
    {
        DeadBody.SetActive(true);
        // Disabling this script halts FixedUpdate, and disabling the collider stops further bullet
        // hits.
        gameObject.GetComponent<Enemy_Controller>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        EnemySoldier_Nav.enabled = false;
        DestroyedBody.SetActive(false);
        Dead = true;
        if (PlayerPrefs.GetString("Sound") != "yes")
            gameObject.GetComponent<AudioSource>().PlayOneShot(EnemyDie[Random.Range(0, 4)]);

        // Unparenting leaves the dropped weapon in the scene independent of the soldier's
        // hierarchy.
        DeadBody_Weapon[EnemyType].transform.parent = null;
        DieCheck = true;

    }
}

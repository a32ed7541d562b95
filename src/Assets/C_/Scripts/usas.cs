/*
 * Drives one weapon that fires several bullets per round. Each frame Update copies the player's
 * Inputs flags, switches the animator between idle and aim, and starts the reload or shooting
 * coroutine when their conditions hold. Ammo is split between Magazine, the loaded rounds, and
 * Bullets, the reserve; the reserve mirrors a PlayerPrefs entry keyed by MunitionType and is
 * written back after each reload. Upgrade percentages stored in PlayerPrefs scale the magazine
 * size, fire delay, spread and reload speed. The animator int parameter named after this object is
 * set to 1 idle, 2 idle shot, 3 aim, 4 aimed shot and 5 reload.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
public class usas : MonoBehaviour
{
    public Animator Weapon_animator;
    public Text Current_ammo_text;
    public GameObject player;
    public int Bullets;
    public int Magazine_size;
    public int Magazine;
    public float Fire_rate;
    public float Fire_spread;
    public Vector3 weaponShoot_Posi;
    public Vector3 weaponShoot_Qua;
    public GameObject Shoot_position;

    public float animator_Speed;
    public string MunitionType;
    /// <summary>
    /// Bullet objects spawned per round; a round uses one Magazine unit however many bullets it
    /// spawns.
    /// </summary>
    public int Anzahl_schüsse;
    /// <summary>
    /// Handles kept so each coroutine can stop itself; shoot_in_process keeps to one shooting chain
    /// at a time.
    /// </summary>
    Coroutine ShootCoroutine;
    Coroutine Reload_Courotine;
    public int Schaden;
    public bool Destey_able_on_flesh;
    public bool aim;
    public bool idle;
    public bool shoot;
    public bool shoot_in_process;
    public bool reload;
    /// <summary>
    /// True while a reload started with reserve ammo runs; it blocks new reloads, and while aim or
    /// idle input is held it also ends Update early.
    /// </summary>
    public bool reload_does_blocking;

    bool Input_reload;
    bool Input_Aim;
    bool Input_Idle;
    bool Input_Shoot;

    /// <summary>
    /// Set once a trigger pull has fired its immediate round and cleared in Update on release, so
    /// holding fire never repeats that immediate round.
    /// </summary>
    public bool first_shoot;
    public AudioClip Shoot;
    public GameObject Bullet_obj;
    /// <summary>
    /// Set when the trigger is released during the fire-rate wait, so the follow-up round is
    /// skipped; cleared at the end of the coroutine and on release in Update.
    /// </summary>
    bool Block_shoot;
    public GameObject Shoot_particle;

    public AudioClip Reload_sound;
    bool already_reload;

    AudioSource reload_source;

    public AnimatorStateInfo AnimatorStaat;
    public void UpdateAmmo()
    {
        // Re-reads the reserve from PlayerPrefs and redraws the counter as magazine / reserve.
        Bullets = PlayerPrefs.GetInt(MunitionType);
        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);
    }
    public void Refresh_weapon_shop()
    {
        // The parameter is looked up by this game object's name, so the animator needs an int
        // parameter with exactly that name.
        Weapon_animator.SetInteger(this.gameObject.name, 1);
    }
    void Start()
    {
        player = GameObject.Find("Spieler");
        Bullets = PlayerPrefs.GetInt(MunitionType);
        // The upgrade percentage enlarges the magazine and the result is truncated: size 20 with
        // magazinesize 25 gives 25, and with 12 gives 22.4, stored as 22.
        Magazine_size = (int)(Magazine_size + Magazine_size * (PlayerPrefs.GetInt("magazinesize") / 100f));
        // Shortens the delay between rounds: 0.5 s with firerate 20 becomes 0.4 s. Spread shrinks
        // the same way on the next line.
        Fire_rate = Fire_rate - Fire_rate * (PlayerPrefs.GetInt("firerate") / 100f);
        Fire_spread = Fire_spread - Fire_spread * (PlayerPrefs.GetInt("firespread") / 100f);
        // Starts with a full magazine without taking those rounds from Bullets.
        Magazine = Magazine_size;
        Shoot_position.transform.localPosition = weaponShoot_Posi;
        Shoot_position.transform.localEulerAngles = weaponShoot_Qua;
        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);
    }
    // Unity stops the coroutines of a weapon that is put away
    void OnDisable()
    {
        shoot_in_process = false;
    }
    // Update is called once per frame
    void Update()
    {
        Input_reload = player.GetComponent<Inputs>().Input_reload;
        Input_Aim = player.GetComponent<Inputs>().Input_Aim;
        Input_Idle = player.GetComponent<Inputs>().Input_Idle;
        Input_Shoot = player.GetComponent<Inputs>().Input_Shoot;
        // Puts the muzzle point back if something moved it, since bullets and effects spawn from
        // its transform.
        if (Shoot_position.transform.localPosition != weaponShoot_Posi)
        {
            Shoot_position.transform.localPosition = weaponShoot_Posi;
            Shoot_position.transform.localEulerAngles = weaponShoot_Qua;
        }
        if (Input_Shoot == true)
        {
            shoot = true;
        }
        else
        {
            shoot = false;
        }
        if (Input_reload)
        {
            reload = true;
        }
        else
        {
            reload = false;
        }
        if (Input_Aim)
        {
            // Returning here skips the rest of Update for this frame, so the reload and shooting
            // checks below also do not run.
            if (reload_does_blocking)
            {
                return;
            }
            aim = true;
            idle = false;
            Weapon_animator.SetInteger(this.gameObject.name, 3);
        }
        if (Input_Idle)
        {
            if (reload_does_blocking)
            {
                return;
            }
            aim = false;
            idle = true;
            Weapon_animator.SetInteger(this.gameObject.name, 1);
        }

        // A partly filled magazine can reload, but no reload starts while shoot is held.
        if (reload == true && Magazine != Magazine_size && reload_does_blocking == false && shoot == false)
        {

            Reload_Courotine = StartCoroutine(Reloading());
        }

        // shoot_in_process stays true until the coroutine chain ends, so a held trigger starts
        // only one chain; an empty magazine starts none.
        if (shoot == true && shoot_in_process == false && Magazine >0)
        {
            shoot_in_process = true;
            ShootCoroutine = StartCoroutine(shooting());
        }
        // Releasing the trigger re-arms the immediate round for the next press.
        if (shoot == false)
        {
            first_shoot = false;
            Block_shoot = false;
        }


    }
    /// <summary>
    /// On a fresh press this fires a round at once, waits Fire_rate, and fires a follow-up if the
    /// trigger is still held. It then restarts itself while the trigger is held, so a held trigger
    /// fires one round per Fire_rate seconds, and the counter text is redrawn after each cycle.
    /// </summary>
    public IEnumerator shooting()
    {
        if (first_shoot == false && Block_shoot == false && Magazine > 0)
        {
            first_shoot = true;
            Magazine -= 1;
            GameObject myObject = Instantiate(Shoot_particle, Shoot_position.transform.position,transform.rotation);
            myObject.transform.parent = Shoot_position.transform;
            Destroy(myObject, 0.1f);
            AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);
            if (idle == true)
            {
                Weapon_animator.SetInteger(this.gameObject.name, 2);
                for (int i = 0; i < Anzahl_schüsse; i++)
                {
                    Debug.Log("USAS COUT : " + i);
                    // Spread changes pitch only: with Fire_spread 8 the offset lies within ±8
                    // degrees from the hip, ±4 aimed or ducking, and ±2 aimed while
                    // playerWalk.duck is set.
                    float x = Random.Range(Fire_spread, -Fire_spread);
                    if (playerWalk.duck == true)
                    {
                        x = x / 2;
                    }
                    GameObject myObject2 = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + x, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                    // Every bullet gets Schaden as its Damage and the same two flags, in both
                    // stances.
                    myObject2.GetComponent<bullet>().Damage = Schaden;
                    myObject2.GetComponent<bullet>().Destroy_able = true;
                    myObject2.GetComponent<bullet>().is_Cut_Off_body = true;
                }
            }
            // Update sets aim and idle as opposites, so normally only one of these two branches
            // spawns bullets.
            if (aim == true)
            {
                Weapon_animator.SetInteger(this.gameObject.name, 4);
                for (int i = 0; i < Anzahl_schüsse; i++)
                {
                    float x = Random.Range(Fire_spread, -Fire_spread);
                    x = x / 2;
                    if (playerWalk.duck == true)
                    {
                        x = x / 2;
                    }
                    GameObject myObject2 = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + x, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                    myObject2.GetComponent<bullet>().Damage = Schaden;
                    myObject2.GetComponent<bullet>().Destroy_able = true;
                    myObject2.GetComponent<bullet>().is_Cut_Off_body = true;
                }
            }

        }
        yield return new WaitForSeconds(Fire_rate);
        // The trigger was released during the wait; Block_shoot suppresses the follow-up round
        // below.
        if (shoot == false)
        {
            Block_shoot = true;
            StopCoroutine(ShootCoroutine);
        }
        // Follow-up round while the trigger is still held; here the muzzle effect and sound play
        // inside each stance branch.
        if (Block_shoot == false && Magazine > 0)
        {

            first_shoot = true;
            Magazine -= 1;
            if (idle == true)
            {
                GameObject myObject = Instantiate(Shoot_particle, Shoot_position.transform.position, transform.rotation);
                myObject.transform.parent = Shoot_position.transform;
                Destroy(myObject, 0.1f);
                AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);
                Weapon_animator.SetInteger(this.gameObject.name, 2);
                for (int i = 0; i < Anzahl_schüsse; i++)
                {
                    float x = Random.Range(Fire_spread, -Fire_spread);
                    if (playerWalk.duck == true)
                    {
                        x = x / 2;
                    }
                    GameObject myObject2 = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + x, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                    myObject2.GetComponent<bullet>().Damage = Schaden;
                    myObject2.GetComponent<bullet>().Destroy_able = true;
                    myObject2.GetComponent<bullet>().is_Cut_Off_body = true;
                }
            }
            if (aim == true)
            {
                GameObject myObject = Instantiate(Shoot_particle, Shoot_position.transform.position, transform.rotation);
                myObject.transform.parent = Shoot_position.transform;
                Destroy(myObject, 0.1f);
                AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);
                Weapon_animator.SetInteger(this.gameObject.name, 4);
                for (int i = 0; i < Anzahl_schüsse; i++)
                {
                    float x = Random.Range(Fire_spread, -Fire_spread);
                    x = x / 2;
                    if (playerWalk.duck == true)
                    {
                        x = x / 2;
                    }
                    GameObject myObject2 = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + x, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                    myObject2.GetComponent<bullet>().Damage = Schaden;
                    myObject2.GetComponent<bullet>().Destroy_able = true;
                    myObject2.GetComponent<bullet>().is_Cut_Off_body = true;
                }
            }



        }
        // Each cycle ends this coroutine and, while the trigger is held, starts a fresh one.
        // Because first_shoot is still true, the new coroutine skips the immediate round and fires
        // only after its wait.
        StopCoroutine(ShootCoroutine);
        if (shoot == true)
        {
            ShootCoroutine = StartCoroutine(shooting());
        }
        else
        {
            // Clearing this lets Update start a new chain on the next press.
            shoot_in_process = false;
        }
        Block_shoot = false;
        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);
    }
    /// <summary>
    /// Moves rounds from the reserve into the magazine once the reload sound has played. The
    /// animation speed, sound pitch and wait all scale by the same reloadspeed percentage.
    /// </summary>
    public IEnumerator Reloading()
    {
        // With an empty reserve nothing plays and reload_does_blocking stays false, but the wait
        // and transfer below still run.
        if (Bullets > 0)
        {
            reload_does_blocking = true;
            first_shoot = true;
            Weapon_animator.SetFloat("reloadspeed", animator_Speed + animator_Speed * (PlayerPrefs.GetInt("reloadspeed") / 100f));
            // A temporary AudioSource is added for each reload and destroyed after the wait.
            AudioSource ToDestroy = this.gameObject.AddComponent<AudioSource>();
            ToDestroy.clip = Reload_sound;
            ToDestroy.pitch += ToDestroy.pitch * (PlayerPrefs.GetInt("reloadspeed") / 100f);
            ToDestroy.Play();
            reload_source = ToDestroy;
            Weapon_animator.SetInteger(this.gameObject.name, 5);
        }


        // The wait is shortened to match the raised pitch: a 2 s clip with reloadspeed 50 waits 2
        // / 1.5, about 1.33 s.
        yield return new WaitForSeconds(Reload_sound.length / (1 + PlayerPrefs.GetInt("reloadspeed") / 100f));
        Destroy(reload_source);
        // Enough ammo: loaded rounds go back to the reserve before a full magazine is taken out.
        // For example Bullets 30, Magazine 5 and size 20 give a reserve of 35, then Magazine 20
        // and Bullets 15.
        if (Bullets + Magazine >= Magazine_size && already_reload == false)
        {
            already_reload = true;
            Bullets += Magazine;
            Magazine = Magazine_size;
            Bullets -= Magazine_size;
          

            PlayerPrefs.SetInt(MunitionType, Bullets);

        }
        // Not enough for a full magazine, so everything is loaded: Bullets 8 and Magazine 5 with
        // size 20 give Magazine 13 and Bullets 0. already_reload keeps both branches from running
        // in one reload.
        if (Bullets + Magazine < Magazine_size && already_reload == false)
        {
            already_reload = true;
            Bullets += Magazine;
            Magazine = Bullets;
            Bullets = 0;
            PlayerPrefs.SetInt(MunitionType, Bullets);
        }
        // Clears the block so aim, idle and new reloads work again.
        reload_does_blocking = false;
        already_reload = false;
        StopCoroutine(Reload_Courotine);
        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);
    }
}

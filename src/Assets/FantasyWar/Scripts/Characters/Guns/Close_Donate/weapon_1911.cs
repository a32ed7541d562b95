/*
 * Drives a player firearm: at start it applies percentage upgrades stored in PlayerPrefs to
 * magazine size, fire interval, spread and reload speed, then each frame copies the trigger,
 * reload, aim and idle inputs from the Inputs component on the object named "Spieler". Those flags
 * switch an integer Animator parameter between states and start two coroutines. The shooting
 * coroutine fires one round on the trigger press and then one more every Fire_rate seconds while
 * the trigger is held. The Reloading coroutine moves rounds from the reserve saved in PlayerPrefs
 * under MunitionType into the magazine. The flags first_shoot, Block_shoot, shoot_in_process and
 * reload_does_blocking are shared by Update and both coroutines to keep shots and reloads from
 * overlapping.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class weapon_1911 : MonoBehaviour
{

    /// <summary>
    /// Its integer parameter is named after this GameObject, or "1911" when ispistol is set, and
    /// takes 1 for idle, 2 for a hip shot, 3 for aim, 4 for an aimed shot and 5 for reload; its
    /// float "reloadspeed" is scaled once in Start.
    /// </summary>
    public Animator Weapon_animator;
    public Text Current_ammo_text;


    /// <summary>
    /// Reserve rounds outside the magazine; the stored count lives in PlayerPrefs under the
    /// MunitionType key and is written back after each refill.
    /// </summary>
    public int Bullets;
    /// <summary>
    /// Capacity; Start raises it by the "magazinesize" upgrade percent and truncates, e.g. 7 with
    /// 50 percent gives 10.5, stored as 10.
    /// </summary>
    public int Magazine_size;
    /// <summary>
    /// Rounds currently loaded; each shot takes one, and no shot starts at 0.
    /// </summary>
    public int Magazine;
    /// <summary>
    /// Seconds waited between shots in shooting; Start lowers it by the "firerate" percent, e.g.
    /// 0.2 with 25 percent gives 0.15.
    /// </summary>
    public float Fire_rate;
    /// <summary>
    /// Largest pitch offset in degrees added to a bullet; Start lowers it by the "firespread"
    /// percent.
    /// </summary>
    public float Fire_spread;
    public Vector3 weaponShoot_Posi;
    /// <summary>
    /// Applied as local Euler angles, not as a quaternion.
    /// </summary>
    public Vector3 weaponShoot_Qua;
    public GameObject player;
    public int Schaden;
    public bool Destey_able_on_flesh;
    public bool Cutable_flesh;
    /// <summary>
    /// Animator reload speed after the upgrade; Reloading also uses it to raise the reload sound's
    /// pitch.
    /// </summary>
    public float reload_Speeed;
    public GameObject Shoot_position;
    public float animator_Speed;
    public string MunitionType;
    public bool ispistol;

    Coroutine ShootCoroutine;
    Coroutine Reload_Courotine;
    public bool aim;
    public bool idle;
    public bool shoot;
    public bool shoot_in_process;
    public bool reload;
    /// <summary>
    /// True while a reload with reserve rounds runs; it holds off aim and idle changes and new
    /// reloads.
    /// </summary>
    public bool reload_does_blocking;
    /// <summary>
    /// Marks that the immediate shot of this trigger press has been fired; Update clears it when
    /// the trigger is up.
    /// </summary>
    public bool first_shoot;
    bool Input_reload;
    bool Input_Aim;
    bool Input_Idle;
    bool Input_Shoot;

    public AudioClip Shoot;
    public GameObject Bullet_obj;
    /// <summary>
    /// Set when the trigger is found released after the wait, so that coroutine pass fires no
    /// repeat round.
    /// </summary>
    bool Block_shoot;
    public GameObject Shoot_particle;

    public AudioClip Reload_sound;
    /// <summary>
    /// Keeps the two refill branches in Reloading from both running in one pass.
    /// </summary>
    bool already_reload;
    AudioSource reload_source;

    /// <summary>
    /// Re-reads the reserve from PlayerPrefs into Bullets and redraws the "magazine / reserve"
    /// label.
    /// </summary>
    public void UpdateAmmo()
    {
        Bullets = PlayerPrefs.GetInt(MunitionType);
        Current_ammo_text.text = Magazine.ToString() + " / " + Bullets.ToString();
        Debug.Log("updated ammo weapon");
    }

    /// <summary>
    /// Puts the Animator back in idle state 1.
    /// </summary>
    public void Refresh_weapon_shop()
    {
        if (!ispistol)
        {
            Weapon_animator.SetInteger(gameObject.name, 1);
        }
        else
        {
            Weapon_animator.SetInteger("1911", 1);
        }
      
    }

    /// <summary>
    /// Each upgrade is read as an integer percent; a missing key reads as 0 and leaves the value as
    /// set in the Inspector.
    /// </summary>
    void Start()
    {

        player = GameObject.Find("Spieler");
        Bullets = PlayerPrefs.GetInt(MunitionType);

        float get_mag_extra = PlayerPrefs.GetInt("magazinesize");
        get_mag_extra = get_mag_extra / 100;
        float extra_mag = Magazine_size;
        extra_mag = extra_mag + (extra_mag * get_mag_extra);
        Magazine_size = (int)extra_mag;

        float get_firerate_extra = PlayerPrefs.GetInt("firerate");
        get_firerate_extra = get_firerate_extra / 100;
        Fire_rate = Fire_rate - (Fire_rate * get_firerate_extra);

        float get_firespead_extra = PlayerPrefs.GetInt("firespread");
        get_firespead_extra = get_firespead_extra / 100;
        Fire_spread = Fire_spread - (Fire_spread * get_firespead_extra);

        float get_Reload_Speed_extra = PlayerPrefs.GetInt("reloadspeed");
        get_Reload_Speed_extra = get_Reload_Speed_extra / 100;
        // The upgrade scales whatever reload speed the Animator already holds, e.g. 1.0 with 20
        // percent gives 1.2.
        float get_Reload_extra = Weapon_animator.GetFloat("reloadspeed");
        Debug.Log("reload extra is : " + get_Reload_Speed_extra);
        reload_Speeed = get_Reload_extra + (get_Reload_extra * get_Reload_Speed_extra);
        Weapon_animator.SetFloat("reloadspeed", reload_Speeed);

        Shoot_position.transform.localPosition = weaponShoot_Posi;
        Shoot_position.transform.localEulerAngles = weaponShoot_Qua;
        // The magazine starts full whatever the reserve holds.
        Magazine = Magazine_size;

        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);
    }

    // Unity stops the coroutines of a weapon that is put away
    void OnDisable()
    {
        shoot_in_process = false;
    }

    void Update()
    {
        // The label shows the reserve read from PlayerPrefs rather than the Bullets field.
        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);

        Input_reload = player.GetComponent<Inputs>().Input_reload;
        Input_Aim = player.GetComponent<Inputs>().Input_Aim;
        Input_Idle = player.GetComponent<Inputs>().Input_Idle;
        Input_Shoot = player.GetComponent<Inputs>().Input_Shoot;

        // Moves the muzzle point back if it drifted; only the position is compared, the angles are
        // rewritten with it.
        if (Shoot_position.transform.localPosition != weaponShoot_Posi)
        {
            Shoot_position.transform.localPosition = weaponShoot_Posi;
            Shoot_position.transform.localEulerAngles = weaponShoot_Qua;
        }

        if (Input_Shoot)
        {
            shoot = true;
        } else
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
            // During a reload this return also skips the reload and shoot checks below for the
            // rest of the frame.
            if (reload_does_blocking) { return; }
            aim = true;
            idle = false;
            if (!ispistol)
            {
                Weapon_animator.SetInteger(gameObject.name, 3);
            }
            else
            {
                Weapon_animator.SetInteger("1911", 3);
            }
        }

        if (Input_Idle)
        {
            if (reload_does_blocking) { return; }
            aim = false;
            idle = true;
            if (!ispistol)
            {
                Weapon_animator.SetInteger(gameObject.name, 1);
            }
            else
            {
                Weapon_animator.SetInteger("1911", 1);
            }
        }

        // A reload starts only with a part-empty magazine, no reload running and the trigger up.
        if (reload && Magazine != Magazine_size && !reload_does_blocking && !shoot)
        {
            Reload_Courotine = StartCoroutine(Reloading());
        }

        //shoot once
        if (shoot && !shoot_in_process&& Magazine >0)
        {
            // shoot_in_process stays true until the chain of shooting passes ends, so a held
            // trigger runs only one chain.
            shoot_in_process = true;
            ShootCoroutine = StartCoroutine(shooting());
        }

        if (!shoot)
        {
            // Releasing the trigger re-arms the immediate shot for the next press.
            first_shoot = false;
            Block_shoot = false;
        }

    }

    /// <summary>
    /// One pass is an optional immediate shot, a wait of Fire_rate, a repeat shot if the trigger is
    /// still held, then either a restart of itself or the end of the chain. Later passes find
    /// first_shoot true and skip the first block, so held fire gives one round per Fire_rate
    /// seconds.
    /// </summary>
    public IEnumerator shooting()
    {

        //first shoot
        if (!first_shoot && !Block_shoot && Magazine > 0)
        {
            first_shoot = true;
            Magazine--;

            // first shoot is at beginning 
            //idle

            GameObject Shoot_effect = Instantiate(Shoot_particle, Shoot_position.transform.position, this.transform.rotation);
            Shoot_effect.transform.parent = Shoot_position.transform;
            Destroy(Shoot_effect, 0.1f); AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);

            if (idle)
            {
                Weapon_animator.SetInteger(ispistol ? "1911" : gameObject.name, 2);
                // Random.Range with float bounds gives a pitch offset between -Fire_spread and
                // Fire_spread; ducking halves it, e.g. 4 gives ±4 standing and ±2 ducked.
                float random_Spread = Random.Range(Fire_spread, -Fire_spread);

                if (playerWalk.duck)
                {
                    random_Spread = random_Spread / 2;
                }

                // Spread only tilts the X angle; yaw and roll follow the muzzle.
                GameObject Bullet = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + random_Spread, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                Bullet.GetComponent<bullet>().Damage = Schaden;
                Bullet.GetComponent<bullet>().Destroy_able = true;
                Bullet.GetComponent<bullet>().is_Cut_Off_body = Cutable_flesh;
            }

            //aim
            if (aim)
            {
                if (!ispistol)
                {
                    Weapon_animator.SetInteger(gameObject.name, 4);
                }
                else
                {
                    Weapon_animator.SetInteger("1911", 4);
                }

                float random_Spread = Random.Range(Fire_spread, -Fire_spread);
                // Aiming halves the spread and ducking halves it again, so a spread of 4 becomes
                // ±2, or ±1 when ducked.
                random_Spread = random_Spread / 2;

                if (playerWalk.duck)
                {
                    random_Spread = random_Spread / 2;
                }

                GameObject Bullet_2 = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + random_Spread, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                Bullet_2.GetComponent<bullet>().Damage = Schaden;
                Bullet_2.GetComponent<bullet>().Destroy_able = true;
                Bullet_2.GetComponent<bullet>().is_Cut_Off_body = Cutable_flesh;
            }
        }

        //wait till can shoot again
        yield return new WaitForSeconds(Fire_rate);

        //Hold down the shooting
        if (!shoot)
        {
            // A trigger released during the wait keeps the repeat shot below from firing.
            Block_shoot = true;
            StopCoroutine(ShootCoroutine);
        }

        if (!Block_shoot && Magazine > 0)
        {

            first_shoot = true;
            Magazine--;

            //idle
            if (idle)
            {
                
                GameObject Shoot_effect = Instantiate(Shoot_particle, Shoot_position.transform.position, this.transform.rotation);
                Shoot_effect.transform.parent = Shoot_position.transform;
                Destroy(Shoot_effect, 0.1f);
                AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);

                if (!ispistol)
                {
                    Weapon_animator.SetInteger(gameObject.name, 2);
                }
                else
                {
                    Weapon_animator.SetInteger("1911", 2);
                }

                float random_Spread = Random.Range(Fire_spread, -Fire_spread);

                if (playerWalk.duck)
                {
                    random_Spread = random_Spread / 2;
                }

                GameObject Bullet_3 = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + random_Spread, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                Bullet_3.GetComponent<bullet>().Damage = Schaden;
                Bullet_3.GetComponent<bullet>().Destroy_able = true;
                Bullet_3.GetComponent<bullet>().is_Cut_Off_body = Cutable_flesh;
            }

            //aim
            if (aim)
            {
                GameObject Shoot_effective = Instantiate(Shoot_particle, Shoot_position.transform.position, this.transform.rotation);
                Shoot_effective.transform.parent = Shoot_position.transform;
                Destroy(Shoot_effective, 0.1f);
                AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);
                Weapon_animator.SetInteger(ispistol ? "1911" : gameObject.name, 4);

                float random_Spread = Random.Range(Fire_spread, -Fire_spread);
                random_Spread = random_Spread / 2;
                if (playerWalk.duck)
                {
                    random_Spread=random_Spread / 2;
                }

                GameObject Bullet_4 = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + random_Spread, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                Bullet_4.GetComponent<bullet>().Damage = Schaden;
                Bullet_4.GetComponent<bullet>().Destroy_able = true;
                Bullet_4.GetComponent<bullet>().is_Cut_Off_body = Cutable_flesh;
            }

        }

        
        // With the trigger held a fresh pass starts, whose first block is skipped because
        // first_shoot is still true; otherwise the chain ends and Update may start a new one on
        // the next press.
        StopCoroutine(ShootCoroutine);
        if(shoot){
             ShootCoroutine = StartCoroutine(shooting());
        }
        else
        {
            shoot_in_process = false;
        }

        Block_shoot = false;
        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);


    }





    /// <summary>
    /// Refills the magazine after a wait matched to the upgraded reload speed.
    /// </summary>
    public IEnumerator Reloading()
    {
        // With an empty reserve no sound or animation starts; the wait still runs and the refill
        // below leaves both counts as they were.
        if (Bullets > 0)
        {
            reload_does_blocking = true;

            first_shoot = true;

            AudioSource Sound_current = gameObject.AddComponent<AudioSource>();
            Sound_current.clip = Reload_sound;
            // Pitch grows with reload_Speeed, e.g. pitch 1 and speed 1.2 give 2.2.
            Sound_current.pitch = Sound_current.pitch + (Sound_current.pitch * reload_Speeed);
            Sound_current.Play();
            reload_source = Sound_current;

            if (!ispistol)
            {
                Weapon_animator.SetInteger(gameObject.name, 5);
            }
            else
            {
                Weapon_animator.SetInteger("1911", 5);
            }
        }

        // The wait is the clip length divided by one plus the upgrade fraction, e.g. 2 s with 25
        // percent gives 1.6 s.
        yield return new WaitForSeconds(Reload_sound.length / (1 + PlayerPrefs.GetInt("reloadspeed") / 100f));

        Destroy(reload_source);

        //test  1
        if (Bullets + Magazine > Magazine_size || Bullets + Magazine == Magazine_size && !already_reload)
        {
            // Enough rounds to fill: the reserve pays the gap, e.g. reserve 20, magazine 3, size 7
            // gives 23, then magazine 7 and reserve 16. Since && binds tighter than ||,
            // already_reload is only checked in the exact-fit case.
            already_reload = true;
            Bullets = Bullets + Magazine;

            Magazine = 0;
            Magazine = Magazine_size;
            Bullets = Bullets - Magazine_size;

            PlayerPrefs.SetInt(MunitionType, Bullets);
        }
        //test 2
        if (Bullets + Magazine < Magazine_size && !already_reload)
        {
            // Too few to fill: everything goes into the magazine, e.g. reserve 4, magazine 1, size
            // 7 gives magazine 5 and reserve 0.
            already_reload = true;
            Bullets = Bullets + Magazine;

            Magazine = 0;
            Magazine = Bullets;
            Bullets = 0;

            PlayerPrefs.SetInt(MunitionType, Bullets);
        }


        //while reloading = false
        reload_does_blocking = false;
        // Cleared so the next reload can refill again.
        already_reload = false;
        StopCoroutine(Reload_Courotine);

        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);


    }



}

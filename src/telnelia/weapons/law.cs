/*
 * Runs a single-shot launcher. Each frame it copies input flags from the Inputs component on the
 * "Spieler" object, switches between aim and idle poses, and starts a shooting or reloading
 * coroutine. Start scales magazine size and fire delay by percentage upgrades from PlayerPrefs,
 * where reserve ammo is kept under MunitionType. A shot spawns one Bullet_obj at the shoot point,
 * and no new shot can start until Fire_rate has passed. A reload plays one sound, then refills the
 * magazine from the reserve in a single step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class law : MonoBehaviour {

    public Animator Weapon_animator;
    public Text Current_ammo_text;
    public GameObject player;
    public int Bullets;
    public int Magazine_size;
    public int Magazine;
    public float Fire_rate;
    public Vector3 weaponShoot_Posi;
    public Vector3 weaponShoot_Qua;
    public GameObject Shoot_position;
    public float animator_Speed;
    public AnimatorStateInfo AnimatorStaat;
    public string MunitionType;
    public float reload_Speeed;
    Coroutine ShootCoroutine;
    Coroutine Reload_Courotine;
    public bool aim;
    public bool idle;
    public bool shoot;
    public bool shoot_in_process;
    public bool reload;
    public bool reload_does_blocking;
    bool Input_reload;
    bool Input_Aim;
    bool Input_Idle;
    bool Input_Shoot;
    public bool first_shoot;
    public AudioClip Shoot_audio;
    public GameObject Bullet_obj;
    bool Block_shoot;
    public GameObject Shoot_particle;
    public AudioClip Reload_sound;
    bool already_reload; AudioSource reload_source;

    // Use this for initialization
    void Start () {
        player = GameObject.Find("Spieler");

        Bullets = PlayerPrefs.GetInt(MunitionType);


        // Same upgrade math as the other weapons: magazinesize 50 turns a base of 4 into 6, and
        // the cast truncates fractions.
        float number_magazine = PlayerPrefs.GetInt("magazinesize");
        number_magazine /= 100;
        float increase = Magazine_size;
        increase = increase + increase * number_magazine;
        Magazine_size = (int)increase;

        // For example, firerate 20 turns a 2 s delay into 1.6 s.
        float number_firerate = PlayerPrefs.GetInt("firerate");
        number_firerate /= 100;
        Fire_rate = Fire_rate - Fire_rate * number_firerate;
        

        // The launcher starts full at the upgraded size without drawing on the reserve.
        Magazine = Magazine_size;

        Shoot_position.transform.localPosition = weaponShoot_Posi;
        Shoot_position.transform.localEulerAngles = weaponShoot_Qua;

    }
    public void Refresh_weapon_shop()
    {
        Weapon_animator.SetInteger(gameObject.name, 1);
    }

    /// <summary>
    /// Rereads the reserve from PlayerPrefs, for use after another script has changed the stored
    /// value.
    /// </summary>
    public void UpdateAmmo()
    {
        Bullets = PlayerPrefs.GetInt(MunitionType);
        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);
    }
    // Unity stops the coroutines of a weapon that is put away
    void OnDisable()
    {
        // The coroutine that would clear this flag stops with the weapon, so it is cleared here so
        // a re-enabled launcher can fire.
        shoot_in_process = false;
    }

    // Update is called once per frame
    void Update () {

        // Label shows "magazine / reserve", with the reserve read from PlayerPrefs every frame.
        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);

        Input_reload = player.GetComponent<Inputs>().Input_reload;
        Input_Aim = player.GetComponent<Inputs>().Input_Aim;
        Input_Idle = player.GetComponent<Inputs>().Input_Idle;
        Input_Shoot = player.GetComponent<Inputs>().Input_Shoot;

        if (Input_Shoot)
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

        // While a reload runs, Update returns here, so idle, aim, shooting and new reloads all
        // wait until it ends; the same check inside the idle branch is then never reached with the
        // flag set.
        if (reload_does_blocking) { return; }

        if (Input_Idle)
        {
            if (reload_does_blocking) { return; }
            aim = false;
            idle = true;
            Weapon_animator.SetInteger(gameObject.name, 1);
        }

        if (reload && Magazine != Magazine_size && !reload_does_blocking && !shoot)
        {
            // The handle is kept so Reloading can stop itself at the end.
            Reload_Courotine = StartCoroutine(Reloading());
        }

        // shoot_in_process allows one shot per Fire_rate; shooting clears it only after that wait.
        if (shoot && !shoot_in_process && Magazine > 0)
        {
            shoot_in_process = true;
            ShootCoroutine = StartCoroutine(shooting());
        }

        if (!shoot)
        {
            first_shoot = false;
            Block_shoot = false;
        }

        // Aim is handled last, so if aim and idle inputs are both set in one frame, aim wins.
        // Animator values set in this class are 1 idle, 2 aim and 3 reload.
        if (Input_Aim)
        {
            aim = true;
            idle = false;
            Weapon_animator.SetInteger(gameObject.name, 2);
        }
    }

    public IEnumerator shooting()
    {
        
        if (!Block_shoot && Magazine > 0)
        {
            // The round is taken before the projectile spawns.
            Magazine--;

            Debug.Log("execute shooot LAW");

            if (idle)
            {
                // The idle and aim branches spawn the same projectile with the shoot point's
                // rotation; no spread or damage is applied here.
                Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
            }
            if (aim)
            {
                Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
            }

            // This wait is the gap between shots; if the trigger is held, Update starts the next
            // shot on the frame after the flag clears.
            yield return new WaitForSeconds(Fire_rate);
            shoot_in_process = false;
        }

        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);
        
    }


    public IEnumerator Reloading()
    {
        // The reload sound and animation start only if there is reserve ammo.
        if (Bullets > 0)
        {

            reload_does_blocking = true;
            first_shoot = true;

            // A temporary AudioSource plays Reload_sound pitched up by reload_Speeed; it is
            // destroyed after the wait.
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.clip = Reload_sound;
            source.pitch = source.pitch + source.pitch * reload_Speeed;
            source.Play();
            reload_source = source;
            Weapon_animator.SetInteger(gameObject.name, 3);

            

        }

        // Wait is the clip length divided by 1 + reloadspeed/100. For example, a 3 s clip with
        // reloadspeed 50 waits 2 s.
        yield return new WaitForSeconds(Reload_sound.length / (1 + PlayerPrefs.GetInt("reloadspeed") / 100f));
        Destroy(reload_source);
        if (Bullets > 0 && !already_reload)
        {
            already_reload = true;
            // Refill: rounds left in the magazine go back to the pool, the magazine takes the
            // smaller of pool and size, and the remainder is saved. For example, Magazine 1,
            // Bullets 5 and size 4 give a pool of 6, then Magazine 4 and Bullets 2.
            Bullets += Magazine;

            Magazine = Bullets < Magazine_size ? Bullets : Magazine_size;

            Bullets -= Magazine;
            PlayerPrefs.SetInt(MunitionType, Bullets);
        }
        // Clearing the block lets Update handle aim, idle and shooting again from the next frame.
        reload_does_blocking = false;
        already_reload = false;

        StopCoroutine(Reload_Courotine);

        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);
    }
}

/*
 * Runs a pump-action gun that fires several pellets per shot. Each frame it copies input flags
 * from the Inputs component on the "Spieler" object, sets the aim or idle pose, and starts either
 * a shooting or a reloading coroutine. Start scales magazine size, fire delay and spread by
 * percentage upgrades read from PlayerPrefs. Reserve ammo is stored in PlayerPrefs under
 * MunitionType, and reloading writes it back there. Each shot spawns Schuss_anzahl + 1 bullets and
 * then needs a pump. While the trigger stays held, the shooting coroutine starts itself again;
 * reloading inserts one round at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ksg : MonoBehaviour {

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
    public AnimatorStateInfo AnimatorStaat;
    public string MunitionType;
    public int Schaden;
    public float reload_Speeed;
    Coroutine ShootCoroutine;
    Coroutine Reload_Courotine;
    public bool aim;
    public bool idle;
    public bool shoot;
    /// <summary>
    /// Guards against a second shooting chain; it is cleared at the end of shooting when the
    /// trigger is up, and by OnDisable.
    /// </summary>
    public bool shoot_in_process;
    public bool reload;
    /// <summary>
    /// Set while Reloading runs. While it is set, an aim or idle input makes Update return early,
    /// which also skips the reload and shoot checks for that frame.
    /// </summary>
    public bool reload_does_blocking;
    bool Input_reload;
    bool Input_Aim;
    bool Input_Idle;
    bool Input_Shoot;
    /// <summary>
    /// Set when a shot fires and also by Reloading; Update clears it on trigger release. shooting
    /// uses it to choose between the immediate first shot and the pump-then-shoot path.
    /// </summary>
    public bool first_shoot;
    public AudioClip Shoot;
    public GameObject Bullet_obj;
    /// <summary>
    /// Set when the trigger was released during the fire delay, so the follow-up shot in shooting
    /// is skipped; Update and the end of shooting clear it.
    /// </summary>
    bool Block_shoot;
    public GameObject Shoot_particle;
    /// <summary>
    /// Extra pellets per shot: each shot spawns Schuss_anzahl + 1 bullets, so 0 gives one bullet
    /// and 5 gives six.
    /// </summary>
    public int Schuss_anzahl;
    /// <summary>
    /// True means the gun still needs pumping. Every shot sets it, and it is cleared only after a
    /// pump wait, so no shot fires in between.
    /// </summary>
    public bool Shoot_without_pump;
    public AudioClip Pump_sound;
    bool already_reload; AudioSource reload_source;
    bool Reloaded_enough_bullets_to_shoot;
    public AudioClip Reload_case;

    public void Refresh_weapon_shop()
    {
        Weapon_animator.SetInteger(gameObject.name, 1);
    }

    // Use this for initialization
    void Start () {
        player = GameObject.Find("Spieler");

        // Reserve ammo comes from PlayerPrefs under MunitionType, so any weapon using the same key
        // draws from the same pool.
        Bullets = PlayerPrefs.GetInt(MunitionType);

        // The stored int is converted to float before dividing by 100 so fractions survive. With
        // magazinesize 50 and Magazine_size 8, increase = 8 + 8 * 0.5 = 12. The cast truncates, so
        // a base of 7 gives 10.5, which becomes 10.
        float number_magazine = PlayerPrefs.GetInt("magazinesize");
        number_magazine /= 100;
        float increase = Magazine_size;
        increase = increase + increase * number_magazine;
        Magazine_size = (int)increase;

        // The delay shrinks by the stored percentage. For example, firerate 25 turns a 0.8 s delay
        // into 0.6 s, and 100 makes it zero; spread below is reduced the same way.
        float number_firerate = PlayerPrefs.GetInt("firerate");
        number_firerate /= 100;
        Fire_rate = Fire_rate - Fire_rate * number_firerate;

        float number_firespread = PlayerPrefs.GetInt("firespread");
        number_firespread /= 100;
        Fire_spread = Fire_spread - Fire_spread * number_firespread;

        // The gun starts full at the upgraded size without taking rounds from the reserve.
        Magazine = Magazine_size;

        Shoot_position.transform.localPosition = weaponShoot_Posi;
        Shoot_position.transform.localEulerAngles = weaponShoot_Qua;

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
        shoot_in_process = false;
    }

    // Update is called once per frame
    void Update () {

        // The label is rebuilt every frame as "magazine / reserve", with the reserve read straight
        // from PlayerPrefs.
        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);

        Input_reload = player.GetComponent<Inputs>().Input_reload;
        Input_Aim = player.GetComponent<Inputs>().Input_Aim;
        Input_Idle = player.GetComponent<Inputs>().Input_Idle;
        Input_Shoot = player.GetComponent<Inputs>().Input_Shoot;

        // Puts the shoot point back at its muzzle offset if something moved it. Only position is
        // compared, so the rotation is reset only together with the position.
        if (Shoot_position.transform.localPosition != weaponShoot_Posi)
        {
            Shoot_position.transform.localPosition = weaponShoot_Posi;
            Shoot_position.transform.localEulerAngles = weaponShoot_Qua;
        }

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
        if (Input_Aim)
        {
            if (reload_does_blocking) { return; }
            aim = true;
            idle = false;
            // The Animator integer parameter is named after this GameObject. Values set in this
            // class are 1 idle, 2 idle shot, 3 idle pump, 4 aim, 5 aim shot, 6 aim pump and 7
            // reload.
            Weapon_animator.SetInteger(gameObject.name, 4);
        }
        if (Input_Idle)
        {
            if (reload_does_blocking) { return; }
            aim = false;
            idle = true;
            Weapon_animator.SetInteger(gameObject.name, 1);
        }
        // A reload starts only when the magazine is not full, no reload is running and the trigger
        // is up. The handle is kept so Reloading can stop itself.
        if (reload && Magazine != Magazine_size && !reload_does_blocking && !shoot)
        {
            Reload_Courotine = StartCoroutine(Reloading());
        }
        // Only one shooting chain runs at a time; while the trigger is held, shooting starts the
        // next one itself.
        if (shoot && !shoot_in_process && Magazine > 0)
        {
            shoot_in_process = true;
            ShootCoroutine = StartCoroutine(shooting());
        }
        // Releasing the trigger rearms the first-shot path and lifts the block for the next press.
        if (!shoot)
        {
            first_shoot = false;
            Block_shoot = false;
        }
    }

    public IEnumerator shooting()
    {
        // First-shot path: fires at once if this press has not fired yet, no block is set and the
        // gun is pumped. It takes one round and flags the gun as needing a pump.
        if (!first_shoot && !Block_shoot && Magazine > 0 && !Shoot_without_pump)
        {
            first_shoot = true;
            Shoot_without_pump = true;

            Magazine--;

            GameObject strahl = Instantiate(Shoot_particle, Shoot_position.transform.position, this.transform.rotation);
            strahl.transform.parent = Shoot_position.transform;

            Destroy(strahl, 0.1f);

            AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);

            // In idle pose, pellets deal Schaden and tilt up to Fire_spread degrees either way on
            // the x angle; crouching (playerWalk.duck) halves the tilt.
            if (idle)
            {
                Weapon_animator.SetInteger(this.gameObject.name, 2);
                for (int o = 0; o < Schuss_anzahl + 1; o++)
                {
                    float random = Random.Range(Fire_spread, -Fire_spread);

                    if (playerWalk.duck) { random /= 2; }
                    GameObject bullet = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + random, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                    bullet.GetComponent<bullet>().Damage = Schaden;
                    bullet.GetComponent<bullet>().Destroy_able = true;
                    bullet.GetComponent<bullet>().is_Cut_Off_body = true;
                }
            }
            // Aiming halves the spread and doubles damage, and crouching halves it again. For
            // example, Fire_spread 8 aimed while crouched gives at most 2 degrees.
            if (aim)
            {
                Weapon_animator.SetInteger(this.gameObject.name, 5);
                for (int oo = 0; oo < Schuss_anzahl+1; oo++)
                {
                    float random = Random.Range(Fire_spread, -Fire_spread);
                    random /= 2;
                    if (playerWalk.duck) { random /= 2; }
                    GameObject bullet = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + random, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                    bullet.GetComponent<bullet>().Damage = Schaden*2;
                    bullet.GetComponent<bullet>().Destroy_able = true;
                    bullet.GetComponent<bullet>().is_Cut_Off_body = true;
                }
            }
        }
        // Pump path, reached when the gun still needs pumping and this press has not fired. It
        // plays the pump sound and waits twice the pump clip length before clearing the pump flag.
        if (Shoot_without_pump && !first_shoot)
        {
            if (idle)
            {
                AudioSource.PlayClipAtPoint(Pump_sound, transform.position);
                Weapon_animator.SetInteger(this.gameObject.name, 3);
            }
            if (aim)
            {
                AudioSource.PlayClipAtPoint(Pump_sound, transform.position);
                Weapon_animator.SetInteger(this.gameObject.name, 6);
            }

            yield return new WaitForSeconds(Pump_sound.length*2);
            Shoot_without_pump = false;
        }

        // After the fire delay, if the trigger is up, Block_shoot is set so the follow-up shot
        // below is skipped, and this chain is asked to stop.
        yield return new WaitForSeconds(Fire_rate);
        if (!shoot)
        {
            Block_shoot = true;
            StopCoroutine(ShootCoroutine);
        }

        // Follow-up shot for a held trigger, once the gun has been pumped; it uses the same pellet
        // rules as the first shot.
        if (!Block_shoot && Magazine > 0 && !Shoot_without_pump)
        {
            first_shoot = true;
            Shoot_without_pump = true;
            Magazine--;

            if (idle)
            {
                Weapon_animator.SetInteger(this.gameObject.name, 2);

                GameObject strahl = Instantiate(Shoot_particle, Shoot_position.transform.position, this.transform.rotation);
                strahl.transform.parent = Shoot_position.transform;

                Destroy(strahl, 0.1f);

                AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);

                for (int ooo = 0; ooo < Schuss_anzahl + 1; ooo++)
                {
                    float random = Random.Range(Fire_spread, -Fire_spread);

                    if (playerWalk.duck) { random /= 2; }
                    GameObject bullet = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + random, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                    bullet.GetComponent<bullet>().Damage = Schaden;
                    bullet.GetComponent<bullet>().Destroy_able = true;
                    bullet.GetComponent<bullet>().is_Cut_Off_body = true;
                }
            }
            if (aim)
            {
                // In aim pose the muzzle flash and shot sound are created inside this branch,
                // after the idle branch.
                GameObject strahl2 = Instantiate(Shoot_particle, Shoot_position.transform.position, this.transform.rotation);
                strahl2.transform.parent = Shoot_position.transform;

                Destroy(strahl2, 0.1f);

                AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);
                Weapon_animator.SetInteger(this.gameObject.name, 5);
                for (int oooo = 0; oooo < Schuss_anzahl + 1; oooo++)
                {
                    float random = Random.Range(Fire_spread, -Fire_spread);
                    random /= 2;
                    if (playerWalk.duck) { random /= 2; }
                    GameObject bullet = Instantiate(Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + random, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
                    bullet.GetComponent<bullet>().Damage = Schaden * 2;
                    bullet.GetComponent<bullet>().Destroy_able = true;
                    bullet.GetComponent<bullet>().is_Cut_Off_body = true;
                }
            }

        }

        // Waits half the shot clip, then pumps if a shot has fired and the gun still needs it.
        yield return new WaitForSeconds(Shoot.length/2);

        if (Shoot_without_pump && first_shoot)
        {
            if (idle)
            {
                AudioSource.PlayClipAtPoint(Pump_sound, transform.position);
                Weapon_animator.SetInteger(this.gameObject.name, 3);
            }
            if (aim)
            {
                AudioSource.PlayClipAtPoint(Pump_sound, transform.position);
                Weapon_animator.SetInteger(this.gameObject.name, 6);
            }

            yield return new WaitForSeconds(Pump_sound.length*2);
            Shoot_without_pump = false;
        }

        // The chain ends in one of two ways. If the trigger is still held, it starts a fresh
        // shooting coroutine; otherwise it clears shoot_in_process so Update can start one later.
        StopCoroutine(ShootCoroutine);
        if (shoot)
        {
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
    /// Inserts rounds one at a time. Each pass plays the reload clip and waits, then adds one round
    /// to Magazine and takes one from Bullets, saves the reserve, and waits again.
    /// </summary>
    public IEnumerator Reloading()
    {
        if (Bullets > 0)
        {
            reload_does_blocking = true;
            first_shoot = true;

            // j counts from the current fill up to Magazine_size, so a magazine holding 3 of 8
            // gives five passes.
            int j = Magazine;

            while (j < Magazine_size)
            {
                // If the reserve runs out during the loop, the reload is stopped and the remaining
                // passes are not run.
                if (Bullets < 1)
                {
                    StopCoroutine(Reload_Courotine);
                }

                if (Bullets > 0)
                {

                    Weapon_animator.SetInteger(gameObject.name, 7);

                    AudioSource.PlayClipAtPoint(Reload_case, transform.position);

                    // The wait is shortened by the reloadspeed upgrade. For example, a 1 s clip
                    // with reloadspeed 50 waits 1 / 1.5, about 0.67 s; dividing by 100f keeps the
                    // fraction.
                    yield return new WaitForSeconds(Reload_case.length / (1 + PlayerPrefs.GetInt("reloadspeed") / 100f));

                    // A temporary AudioSource is added for each round, pitched up by reload_Speeed
                    // (0.2 turns pitch 1 into 1.2), and destroyed after the second wait.
                    AudioSource source = gameObject.AddComponent<AudioSource>();
                    source.clip = Reload_case;
                    source.pitch = source.pitch + source.pitch * reload_Speeed;
                    source.Play();
                    reload_source = source;

                    Weapon_animator.SetInteger(gameObject.name, 7);

                    AudioSource.PlayClipAtPoint(Reload_case, transform.position);

                    Magazine++;

                    Bullets--;
                    // The reserve is saved after every round, so the label and other readers of
                    // PlayerPrefs see each drop.
                    PlayerPrefs.SetInt(MunitionType, Bullets);

                    Weapon_animator.SetInteger(gameObject.name, 1);

                    yield return new WaitForSeconds(Reload_case.length / (1 + PlayerPrefs.GetInt("reloadspeed") / 100f));

                    Destroy(source);
                }
                j++;
            }
        }
        // Reached when the loop finishes or when the reserve was empty from the start; this lifts
        // the aim and idle lock.
        reload_does_blocking = false;
        already_reload = false;

        if (Magazine == Magazine_size)
        {
            StopCoroutine(Reload_Courotine);
        }

        Current_ammo_text.text = Magazine.ToString() + " / " + PlayerPrefs.GetInt(MunitionType);
    }
}

/*
 * Runs one firearm: its magazine, shared reserve ammunition, aiming state, shooting and reloading.
 * Start scales magazine size, fire rate, spread and reload speed by percentage upgrades stored in
 * PlayerPrefs. Each frame, Update copies the inputs from the Inputs component on "Spieler". It
 * drives an Animator integer named after this GameObject: 1 hip, 2 hip shot, 3 aim, 4 aim shot, 5
 * reload. Then it starts the shooting or Reloading coroutine. Reserve ammo is stored in
 * PlayerPrefs under MunitionType, so weapons using the same key share it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class k98 : MonoBehaviour {
	//Komponenten
	public Animator Weapon_animator;
	public Text Current_ammo_text;
 	public GameObject player; 

	//Weapon Werte
	public int Bullets;
	public int Magazine_size;
	public int Magazine;
	public float Fire_rate;
	public float Fire_spread;
	public Vector3 weaponShoot_Posi; 
 	public Vector3 weaponShoot_Qua;
   	public GameObject Shoot_position;
   	public int Schaden;
   	public bool Destey_able_on_flesh;
   	public float animator_Speed;
	public AnimatorStateInfo AnimatorStaat;
   	public string MunitionType;
   	public float reload_Speeed;

	// Shoot rate
	private Coroutine ShootCoroutine;

	//Reload
	private Coroutine Reload_Courotine;

	//conditions
	public bool aim;
	public bool idle;
	public bool shoot;
	public bool shoot_in_process;
	public bool reload;
	/// <summary>
	/// True while a reload with reserve ammo is running. It blocks aim and idle changes and further
	/// reload starts.
	/// </summary>
	public bool reload_does_blocking;

	//Input's
	private bool Input_reload;
	private bool Input_Aim;
	private bool Input_Idle;
	private bool Input_Shoot;

	//Gun acutel Sound und Partikel und Bullet
	public bool first_shoot;

	/// <summary>
	/// sound_shoot is used only for its length, as a pause after a hip follow-up shot. Shoot_idle
	/// and shoot_aim are the clips actually played.
	/// </summary>
	public AudioClip sound_shoot;
	public AudioClip Shoot_idle;
	public AudioClip shoot_aim;

	public GameObject Bullet_obj;
	/// <summary>
	/// Set when the trigger is released during the fire-rate wait, so the follow-up shot is
	/// skipped. It is cleared once the trigger is up.
	/// </summary>
	private bool Block_shoot;
	public GameObject Shoot_particle;
	public AudioClip Reload_sound;

	/// <summary>
	/// Keeps the two reload branches from both applying in one Reloading call.
	/// </summary>
	private bool already_reload;
	private AudioSource reload_source;



  	//Methoden
  	//============================
	//============================

	//Mehrere waffen updaten
	public void UpdateAmmo()
	{
		// Re-reads the shared reserve, for when another weapon with the same MunitionType has
		// changed it.
		Bullets = PlayerPrefs.GetInt(MunitionType);
		Current_ammo_text.text = Magazine + " / " + PlayerPrefs.GetInt(MunitionType);
	}

	/// <summary>
	/// Puts this weapon's Animator integer back to 1, the hip-fire state.
	/// </summary>
	public void Refresh_weapon_shop()
	{
		//Activate Weapon Model
		Weapon_animator.SetInteger(this.gameObject.name, 1);
	}

	private void Start()
	{
		player = GameObject.Find("Spieler");
		Bullets = PlayerPrefs.GetInt(MunitionType);

		//Add Values from Upgrade
		float Added_value = PlayerPrefs.GetInt("magazinesize");
		// Upgrades are whole percentages. With Magazine_size 5 and magazinesize 20, the total is 5
		// + 5 × 0.2 = 6. The int cast drops any fraction.
		Added_value = Added_value / 100;
		float TotalValue = Magazine_size;
		TotalValue = TotalValue + (TotalValue * Added_value);
		Magazine_size = (int)TotalValue;

		Added_value = PlayerPrefs.GetInt("firerate");
		Added_value = Added_value / 100;
		// Fire_rate is the wait between shots, so the upgrade shortens it: 1.5 with firerate 10
		// gives 1.35.
		Fire_rate = Fire_rate - (Fire_rate * Added_value);

		Added_value = PlayerPrefs.GetInt("firespread");
		Added_value = Added_value / 100;
		Fire_spread = Fire_spread - (Fire_spread * Added_value);

		Added_value = PlayerPrefs.GetInt("reloadspeed");
		Added_value = Added_value / 100;
		// The reload speed starts from the Animator's current float and is written back, so the
		// animation and the sound pitch follow the same value.
		TotalValue = Weapon_animator.GetFloat("reloadspeed");
		TotalValue = TotalValue + (TotalValue * Added_value);
		reload_Speeed = TotalValue;
		Weapon_animator.SetFloat("reloadspeed", reload_Speeed);


		// The weapon starts with a full, upgraded magazine that is not taken from the reserve.
		Magazine = Magazine_size;
		Shoot_position.transform.localPosition = weaponShoot_Posi; 
		Shoot_position.transform.localEulerAngles = weaponShoot_Qua;

		Current_ammo_text.text = Magazine + " / " + PlayerPrefs.GetInt(MunitionType);
	}
	
	// Unity stops the coroutines of a weapon that is put away
	void OnDisable()
	{
		// Without this, shoot_in_process would stay true after the coroutine stops, and Update
		// would never start shooting again.
		shoot_in_process = false;
	}

	private void Update() 
	{
		// Shows the magazine over the stored reserve from PlayerPrefs, not the Bullets field.
		Current_ammo_text.text = Magazine + " / " + PlayerPrefs.GetInt(MunitionType);
		Input_reload = player.GetComponent<Inputs>().Input_reload;
		Input_Aim = player.GetComponent<Inputs>().Input_Aim;
		Input_Idle = player.GetComponent<Inputs>().Input_Idle;
		Input_Shoot = player.GetComponent<Inputs>().Input_Shoot;

		//Setze paramter zum testen
		if (Shoot_position.transform.localPosition != weaponShoot_Posi)
		{
			// Puts the muzzle back to the configured position and angles whenever it differs, so
			// edits to weaponShoot_Posi take effect at runtime.
			Shoot_position.transform.localPosition = weaponShoot_Posi;
			Shoot_position.transform.localEulerAngles = weaponShoot_Qua;
		}

		if (Input_Shoot)
		{
			shoot = true;
		} else {
			shoot = false;
		}

		if (Input_reload)
		{
			reload = true;
		} else {
			reload = false;
		}

		//zielen
		if (Input_Aim)
		{
			// Returning here also skips the reload, shoot and trigger-release steps for this
			// frame.
			if (reload_does_blocking == true)
			{
				return;
			}

			aim = true;
			idle = false;
			Weapon_animator.SetInteger(this.gameObject.name, 3);
		}

		//Hüfte anvisen
		if (Input_Idle)
		{
			if (reload_does_blocking == true)
			{
				return;
			}

			aim = false;
			idle = true;
			Weapon_animator.SetInteger(this.gameObject.name, 1);	
		}

		
		//Reload
		if (reload == true && Magazine != Magazine_size && reload_does_blocking == false && shoot == false)
		{
			// Starts only when the magazine is not full, no reserve reload is running and the
			// trigger is not held.
			Reload_Courotine = StartCoroutine(Reloading());
		}

		//Shoot
		if (shoot == true && shoot_in_process == false)
		{
			if (Magazine > 0)
			{
				// Set before the coroutine starts, so a held trigger never runs two shooting loops
				// at once.
				shoot_in_process = true;
				ShootCoroutine = StartCoroutine(shooting());
			}
		}

		//Make shooting easyer
		if (shoot == false)
		{
			// Releasing the trigger re-arms the immediate first shot and clears the follow-up
			// block.
			first_shoot = false;
			//Can Shoot
			Block_shoot = false;
		}	
	}
	


	public IEnumerator shooting()
	{
		// The immediate shot fires only on a fresh trigger pull. While the trigger is held, the
		// restarted loop fires only through the follow-up shot after the Fire_rate wait.
		if (first_shoot == false && Block_shoot == false)
		{
			if (Magazine > 0)
			{
				first_shoot = true;
						Magazine = Magazine - 1;
		
				//Produce Muzzel ------------------------------
				GameObject particleShoot = Instantiate (Shoot_particle, Shoot_position.transform.position, this.transform.rotation);
		 		particleShoot.transform.parent = Shoot_position.transform;
		 		Destroy(particleShoot, 0.1f);

					//Aim
					if (idle == true)
					{
						Weapon_animator.SetInteger(this.gameObject.name, 2);

						//add sound & Animation ---
						AudioSource.PlayClipAtPoint(Shoot_idle, Shoot_position.transform.position);

						// Random pitch offset in degrees between -Fire_spread and +Fire_spread.
						float Streung = Random.Range(Fire_spread, -Fire_spread);

						//Wenn die Waffe duck ist dann benutze dern strung wert auf haelftige
						if(playerWalk.duck == true)
						{
							Streung = Streung / 2;
						}

						//Schißen
						GameObject SpawnedBullet = Instantiate (Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + Streung, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
						SpawnedBullet.GetComponent<bullet>().Damage = Schaden;
						SpawnedBullet.GetComponent<bullet>().Destroy_able = Destey_able_on_flesh;
					}
		
					if (aim == true)
					{
						AudioSource.PlayClipAtPoint(shoot_aim, Shoot_position.transform.position);

						Weapon_animator.SetInteger(this.gameObject.name, 4);

						float Streung = Random.Range(Fire_spread, -Fire_spread);

						// Aiming halves the spread and ducking halves it again: Fire_spread 4
						// becomes ±1 degree when aiming while ducked.
						Streung = Streung / 2;

						//Wenn die Waffe duck ist dann benutze dern strung wert auf haelftige
						if(playerWalk.duck == true)
						{
							Streung = Streung / 2;
						}
						
					//Schißen
					GameObject SpawnedBullet1 = Instantiate (Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + Streung, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
					SpawnedBullet1.GetComponent<bullet>().Damage = Schaden;
					SpawnedBullet1.GetComponent<bullet>().Destroy_able = Destey_able_on_flesh;						

					}			
			}
		}

		//Warte auf ende (bzw auf fire rate)
		yield return new WaitForSeconds(Fire_rate);  

		//Nachschießen
		//während ende noch einmal schiessen wenn gebraucht
		if (shoot == false)
		{
			// The trigger was released during the wait, so the follow-up shot below is skipped.
			Block_shoot = true;
			StopCoroutine(ShootCoroutine);
		}

		if(Block_shoot == false)
		{
			if (Magazine > 0)
			{
				// Marks the shot as taken so that, while the trigger is held, the restarted loop
				// goes straight to its wait.
				first_shoot = true;
				Magazine = Magazine - 1;
					if (idle == true)
					{
						//Producce Muzzel ------------------------------
						GameObject particleShoot = Instantiate (Shoot_particle, Shoot_position.transform.position, this.transform.rotation);
		 				particleShoot.transform.parent = Shoot_position.transform;
		 				Destroy(particleShoot, 0.1f);

						//add sound & Animation ---
						AudioSource.PlayClipAtPoint(Shoot_idle, Shoot_position.transform.position);
						Weapon_animator.SetInteger(this.gameObject.name, 2);

						float Streung = Random.Range(Fire_spread, -Fire_spread);

						//Wenn die Waffe duck ist dann benutze dern strung wert auf haelftige
						if(playerWalk.duck == true)
						{
							Streung = Streung / 2;
						}

						//Schißen
						GameObject SpawnedBullet = Instantiate (Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + Streung, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
						SpawnedBullet.GetComponent<bullet>().Damage = Schaden;
						SpawnedBullet.GetComponent<bullet>().Destroy_able = Destey_able_on_flesh;

						// An extra pause after a hip follow-up shot, equal to the length of
						// sound_shoot.
						yield return new WaitForSeconds(sound_shoot.length);
					}
		
					if (aim == true)
					{
						//Produce Muzzel ------------------------------
						GameObject particleShoot = Instantiate (Shoot_particle, Shoot_position.transform.position, this.transform.rotation);
		 				particleShoot.transform.parent = Shoot_position.transform;
		 				Destroy(particleShoot, 0.1f);

						AudioSource.PlayClipAtPoint(shoot_aim, Shoot_position.transform.position);

						Weapon_animator.SetInteger(this.gameObject.name, 4);

						float Streung = Random.Range(Fire_spread, -Fire_spread);

						//Wenn die Waffe duck ist dann benutze dern strung wert auf haelftige
						Streung = Streung / 2;
						if(playerWalk.duck == true)
						{
							Streung = Streung / 2;
						}
						
						
						//Schißen
						GameObject SpawnedBullet1 = Instantiate (Bullet_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + Streung, Shoot_position.transform.eulerAngles.y, Shoot_position.transform.eulerAngles.z));
						SpawnedBullet1.GetComponent<bullet>().Damage = Schaden;
						SpawnedBullet1.GetComponent<bullet>().Destroy_able = Destey_able_on_flesh;
					}			
			}
		}



		//reset other stuff
		StopCoroutine(ShootCoroutine);

		// Restarts itself while the trigger is held, giving one shot per Fire_rate. Otherwise it
		// frees Update to start a new loop.
		if (shoot == true)
		{
			ShootCoroutine = StartCoroutine(shooting());
		}
		else
		{
			shoot_in_process = false;
		}

		Block_shoot = false;

		Current_ammo_text.text = Magazine + " / " + PlayerPrefs.GetInt(MunitionType);
	}


	public IEnumerator Reloading()
	{
		//reload & Sound
		if(Bullets > 0)
		{
			// With no reserve, no blocking, sound or animation is started, but the transfer below
			// still runs.
			reload_does_blocking = true;
			first_shoot = true;

			AudioSource source = this.gameObject.AddComponent<AudioSource>();
			source.clip = Reload_sound;
			// With the default pitch of 1, a reload_Speeed of 1.2 gives pitch 2.2.
			source.pitch = source.pitch + (source.pitch * reload_Speeed);
			source.Play();
			reload_source = source;

			Weapon_animator.SetInteger(this.gameObject.name, 5);
		}


		//Warte auf ende
		yield return new WaitForSeconds(0.9f / (1 + PlayerPrefs.GetInt("reloadspeed") / 100f));

		// Removes the AudioSource component added for this reload.
		Destroy(reload_source);

		//Mehrere Waffen Reload Systeme
		if (Bullets + Magazine > Magazine_size || Bullets + Magazine == Magazine_size && already_reload == false)
		{
			// && binds tighter than ||, so this runs when the total exceeds the magazine, or
			// equals it on a first pass. Bullets 10, Magazine 2, size 5: Magazine 5, Bullets 7.
			already_reload = true;
			Bullets = Bullets + Magazine;
			Magazine = 0;
			Magazine = Magazine_size;
			Bullets = Bullets - Magazine_size;

			PlayerPrefs.SetInt(MunitionType, Bullets);
		}

		// A partial reload: Bullets 2, Magazine 1, size 5 gives Magazine 3 and an empty reserve.
		if (Bullets + Magazine < Magazine_size && already_reload == false)
		{
			already_reload = true;
			Bullets = Bullets + Magazine;
			Magazine = 0;
			Magazine = Bullets;
			Bullets = 0;

			PlayerPrefs.SetInt(MunitionType, Bullets);
		}

		//reset other stuff
		reload_does_blocking = false;
		// Cleared so the next reload call can transfer rounds again.
		already_reload = false;

		StopCoroutine(Reload_Courotine);

		Current_ammo_text.text = Magazine + " / " + PlayerPrefs.GetInt(MunitionType);
	}
}

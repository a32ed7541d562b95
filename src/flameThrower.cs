using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Magazine counts the rounds in the weapon; Bullets is the reserve, kept under the PlayerPrefs key
/// MunitionType and written back after every reload.
/// </summary>
public class flameThrower : MonoBehaviour {
	
	//flameThrower
	//Herzstück nach "Waffenmenü" - handel zwischen Waffe und user. Verschiedene Parameter wie Schussgeschwindigkeit, sowie verschiedene Schusstypen und Effekte vom flameThrower stehen hier zur verfügung
	
	//-----------
	public Animator Weapon_animator;			//Der Animator des flameThrowers
	public Text Current_ammo_text;				//Die Anzeige der aktuellen Munition
	public GameObject player;					//Sieht schwer aber ist im und kündigt nur den "Spieler" an...

		
	public int Bullets; 						//Leere munition an der Waffe; rest z.b in Pistolenslot
	public int Magazine_size; 					//Wie viel passt in eine Waffe
	public int Magazine; 						//Die Munitionsmenge die noch geschossen werden kann
	public float Fire_rate; 					//Die Schussgeschwindigkeit

	public float Fire_spread;
	public Vector3 weaponShoot_Posi;			//Die Gameobject position für ende des laufes
	public Vector3 weaponShoot_Qua;			    //Die Gameobject rotation für ende des laufes

	public GameObject Shoot_position;			//Die refenz zum Gameobject ende des laufes aus dem "Fire_obj" spawnt
	public float animator_Speed;				//Die Speed variable für die Animatoren
	public AnimatorStateInfo AnimatorStaat;		//Eine Animations Info	
	public string MunitionType;					//Der Munitionstyp der Waffe
	public float reload_Speeed;					//Die Reloadgeschwindigkeit von Animation
	
	private Coroutine ShootCoroutine;			//Die Schuss Coroutinenvariable
	private Coroutine Reload_Courotine;			//Die Nachlad Coroutinenvariable
	
	//Staatesvariablen
	
	public bool aim;							//Aim Variable für die Zustandsveränderung
	public bool idle;							//Idle Variable für die Zustandsveränderung
	public bool shoot;							//shoot Variable für die Zustandsveränderung
	public bool shoot_in_process;				//shoot_in_process Variable für die Zustandsveränderung
	public bool reload;							//reload Variable für die Zustandsveränderung
	public bool reload_does_blocking;			//reload_does_blocking Variable für die Zustandsveränderung
	
	//--
	
	private bool Input_reload;					//Input vom user
	private bool Input_Aim;						//Input vom user
	private bool Input_Idle;					//Input vom user
	private bool Input_Shoot;					//Input vom user
	
	//--
	
	public bool first_shoot;					//Berechnung für den ersten Schuss
	
	public AudioClip Shoot;					//Der Schuss Soundeffekt
	
	public GameObject Fire_obj;					//Der Schuss der gespawned wird am "shoot_position" Objekt

	private bool Block_shoot;					//Berechnung für den ersten Schuss damit er blockiert wird
	
	//--
	
	public AudioClip Reload_sound;		//Nachladesoundeffekt	
	private bool already_reload;		//Berechnung ob schon nachgeladen wurde
	private AudioSource reload_source;
	

	
	public void UpdateAmmo()
	{
		Bullets = PlayerPrefs.GetInt(MunitionType);		//Munition vom user aktualisieren
		Current_ammo_text.text = Magazine+" / "+PlayerPrefs.GetInt(MunitionType);	//Munitions wert im gui aktualisieren
	}

	public void Refresh_weapon_shop ()	//Falls man das "Waffe kaufen"-Interface nochmal aufruft funktioniert die Animation sonst nicht mehr
	{
		Weapon_animator.SetInteger (this.gameObject.name,1);
	}
	
	void Start () 
	{
		//Alle Leveldependent und andere Waffenwerte holen und mit pro wert rechnen
		player = GameObject.Find("Spieler");
		Bullets = PlayerPrefs.GetInt(MunitionType);
		
		float magazinesize_Pro = PlayerPrefs.GetInt("magazinesize");	//Levelstcheck für upgrades speziell bei magazine size
		// Upgrade levels are percentages, for example size 40 with level 25 gives 40 + 10 = 50;
		// the int cast truncates, so 30 with level 15 gives 34.
		magazinesize_Pro = magazinesize_Pro / 100;
		float hilfevar = Magazine_size;
		hilfevar = hilfevar + (hilfevar * magazinesize_Pro);	//Die berechnung der upgrade size	
		Magazine_size = (int)hilfevar;							//Die neue Magazine size
		
		float firerate_Pro = PlayerPrefs.GetInt("firerate");	//Levelstcheck für upgrades speziell bei Feuergeschwindigkeit
		firerate_Pro = firerate_Pro / 100;
		// Fire_rate is the delay between shots, so a higher level fires faster, for example 0.2
		// with level 25 gives 0.15; a level of 100 or more brings the delay to zero or below.
		Fire_rate = Fire_rate - (Fire_rate * firerate_Pro);	//Die neue Feuergeschwindigkeit
		
		float firespread_Pro = PlayerPrefs.GetInt("firespread");	//Levelstcheck für upgrades speziell bei Streuung
		firespread_Pro = firespread_Pro / 100;
		Fire_spread = Fire_spread - (Fire_spread * firespread_Pro);	//Die neue streung
		
		float reloadspeed_temp = PlayerPrefs.GetInt("reloadspeed");	//Levelstcheck für upgrades speziell bei Nachladegeschwindigkeit
		reloadspeed_temp = reloadspeed_temp / 100;
		// Scales the animator's current reload speed, for example 1 with level 50 gives 1.5.
		float reload_save = Weapon_animator.GetFloat("reloadspeed");
		reload_Speeed = reload_save+(reload_save * reloadspeed_temp);
		Weapon_animator.SetFloat("reloadspeed",reload_Speeed);	//Die neue Nachladegeschwindigkeit
		// Filled after the upgrade so it starts at the upgraded size; nothing is taken from the
		// reserve.
		Magazine = Magazine_size;	//Als erstes is das mag voll
		
		Shoot_position.transform.localPosition = weaponShoot_Posi;			//Position zum Schusspunkt
		Shoot_position.transform.localEulerAngles = weaponShoot_Qua;		
		
		Current_ammo_text.text = Magazine+" / "+PlayerPrefs.GetInt(MunitionType);		//aktuelle Munition updaten
	}
	
	void OnDisable()	//Unity beendet die Coroutinen einer weggelegten Waffe
	{
		// Without this reset, shoot_in_process would stay true after the stopped coroutine and
		// Update would never start shooting again once the weapon is enabled.
		shoot_in_process = false;
	}

	void Update () 
	{
		//Den aktuellen Stand vom  User holen
		Input_reload = player.GetComponent<Inputs> ().Input_reload;
		Input_Aim = player.GetComponent<Inputs> ().Input_Aim;
		Input_Idle = player.GetComponent<Inputs> ().Input_Idle;
		Input_Shoot = player.GetComponent<Inputs> ().Input_Shoot;
		
		//State Zuweisung
		if(Input_Shoot == true)
		{
			shoot = true;
		}
		else
		{
			shoot = false;
		}
		if(Input_reload == true)
		{
			reload = true;
		}
		else
		{
			reload = false;
		}
		if(Input_Aim == true)
		{
			// While a reload runs, this return also skips the reload and shoot logic below for the
			// frame.
			if(reload_does_blocking == true)	//Falls im "Nachlade-Zustand"
			{
				return;
			}
			else								//Falls im "zielen-Zustand"
			{
				aim = true;
				idle = false;
				Weapon_animator.SetInteger(this.gameObject.name,2);
			}
		}
		if(Input_Idle == true)
		{
			if(reload_does_blocking == true)	//Falls im "Nachlade-Zustand"
			{
				return;
			}
			else								//Falls im "idle-Zustand"
			{
				aim = false;
				idle = true;
				Weapon_animator.SetInteger(this.gameObject.name,1);
			}
		}
		
		//Aktionslogik
		if(reload == true && Magazine != Magazine_size && reload_does_blocking == false && shoot == false)
		{
			Reload_Courotine = StartCoroutine(Reloading());
		}
		if(shoot == true && shoot_in_process == false && Magazine > 0)
		{
			// Set before starting so only one shooting chain runs at a time.
			shoot_in_process = true;
			ShootCoroutine = StartCoroutine(shooting());
		}
		// Releasing the trigger clears both flags so the next press fires immediately.
		if(shoot == false)
		{
			first_shoot = false;
			Block_shoot = false;
		}
	}
	
	public IEnumerator shooting()	//Schusscoroutine
	{

		// Fires at once only on the first pass of a trigger pull; later passes fire after the wait
		// below.
		if(first_shoot == false && Block_shoot == false && Magazine > 0)
		{
			first_shoot = true;
			Magazine = Magazine - 1;
			AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);
			
			float shoot_spread = Random.Range(Fire_spread, -Fire_spread);
			Instantiate(Fire_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + shoot_spread - 90.0f,Shoot_position.transform.eulerAngles.y,Shoot_position.transform.eulerAngles.z + 180.0f));
		}
		
		
		float randomPlus = Random.Range (0.04f, -0.04f);

		// Waits Fire_rate with up to 0.04 s of random jitter either way.
		yield return new WaitForSeconds(Fire_rate+randomPlus);
		
		if(shoot == false)
		{
			Block_shoot = true;
			StopCoroutine(ShootCoroutine);	//Falls eine neue coroutine am aktuellen stelle los gehen soll...
		}
		
		if(Block_shoot == false && Magazine > 0)
		{
			first_shoot = true;
			Magazine = Magazine - 1;
			
			AudioSource.PlayClipAtPoint(Shoot, Shoot_position.transform.position);
			
			float shoot_spread = Random.Range(Fire_spread, -Fire_spread);
			// Follow-up shots use half the spread, and a quarter while ducking, for example
			// Fire_spread 4 gives up to ±2, or ±1 ducked.
			shoot_spread = shoot_spread / 2;
			
			if(playerWalk.duck)
			{
				shoot_spread = shoot_spread / 2;
			}
			
			Instantiate(Fire_obj, Shoot_position.transform.position, Quaternion.Euler(Shoot_position.transform.eulerAngles.x + shoot_spread - 90.0f,Shoot_position.transform.eulerAngles.y,Shoot_position.transform.eulerAngles.z + 180.0f));
		}
		
		//Coroutine beenden und bei gehaltener Taste neu starten
		StopCoroutine(ShootCoroutine);
		
		if(shoot == true)
		{
			// first_shoot stays true, so the new pass skips the immediate shot and a held trigger
			// fires once per wait.
			ShootCoroutine = StartCoroutine(shooting());
		}
		else
		{
			shoot_in_process = false;
		}
		
		Block_shoot = false;
		
		Current_ammo_text.text = Magazine+" / "+PlayerPrefs.GetInt(MunitionType);
	}
	
	public IEnumerator Reloading()	//Die Nachladecoroutine
	{
		if(Bullets > 0)
		{
			reload_does_blocking = true;
			first_shoot = true;
			// A new AudioSource is added for each reload and removed after the wait through
			// reload_source.
			AudioSource audio = this.gameObject.AddComponent<AudioSource>();
			audio.clip = Reload_sound;
			// reload_Speeed is the whole animator speed, not just the bonus, so pitch 1 with speed
			// 1.5 becomes 2.5.
			audio.pitch = audio.pitch + (audio.pitch * reload_Speeed);
			audio.Play ();
			reload_source = audio;
			Weapon_animator.SetInteger(this.gameObject.name,3);
		}
		
		// Shortened by the same upgrade percentage, for example a 2 s clip with level 50 waits
		// about 1.33 s.
		yield return new WaitForSeconds(Reload_sound.length / (1 + PlayerPrefs.GetInt("reloadspeed") / 100f));
		
		Destroy(reload_source);
		
		//Resetmethoden
		if(Bullets + Magazine > Magazine_size || Bullets + Magazine == Magazine_size && already_reload == false)
		{
			already_reload = true;
			Bullets = Bullets + Magazine;
			Magazine = 0;
			Magazine = Magazine_size;
			Bullets = Bullets - Magazine_size;
			
			PlayerPrefs.SetInt(MunitionType,Bullets);
		}
		// already_reload keeps this branch from running after the first one; for example Magazine
		// 5, Bullets 10, size 30 gives Magazine 15 and Bullets 0.
		if(Bullets + Magazine < Magazine_size && already_reload == false)
		{
			already_reload = true;
			Bullets = Bullets + Magazine;
			Magazine = 0;
			Magazine = Bullets;
			Bullets = 0;
			
			
			PlayerPrefs.SetInt(MunitionType,Bullets);
		}
		
		reload_does_blocking = false;
		already_reload = false;
		
		StopCoroutine (Reload_Courotine);
		Current_ammo_text.text = Magazine+" / "+PlayerPrefs.GetInt(MunitionType);
	}
}

using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class fatblade : MonoBehaviour
{
	
	public Text ammoGui;					//Textanzeigezeug
	public Text Munition_Cout;
	//--
	public bool idle;						//Die idle Variable wird für den zustandsablauf benötigt
	public bool idle_hit;					//Die idle_hit Variable wird für den zustandsablauf benötigt
	public bool aim_hit;					//Die aim_hit Variable wird für den zustandsablauf benötigt
	//--
	public AudioClip Hit_sound;				//Der soundeffekt der in der Greifanimation abgespielt wird
	public float hit_Speed;					//Die Geschwindigkeit des Messers
	//--
	public GameObject player;				//Die referenzierung zum user
	public Animator Player_animator;		//Der Animator zum user
	public Coroutine HitCouroutine;			//Die Coroutinenvariable
	public bool Currently_on_work;			//Eine kleine variable mit der geschaut werden kann ob schon ein grZustand aktiv ist
	//--
	private bool Input_Aim;					//Die Input Variable vom user "Aim"
	private bool Input_Idle;				//Die Input Variable vom user "Idle"
	private bool Input_Shoot;				//Die Input Variable vom user "Shoot"
	//--
	private bool First_Run;					//Wird als erstes gestartet wenn das Messer gespawned wird
	//--
	public GameObject BerserkerDmgScript;
	//--
    public bool showForShop;

	public void updateAmmo()
	{
		ammoGui.text = "&";
	}

	//Finde und initalisiere benötigte referenzen
	void Start ()
	{
		//Initalisierungnnn
		player = GameObject.Find ("Spieler");
		Munition_Cout.text = "&";
		hit_Speed = hit_Speed + (hit_Speed * (PlayerPrefs.GetInt ("reloadspeed")/100.0f));
		Player_animator.SetFloat ("reloadspeed", hit_Speed);	//Die Animationsgeschwindigkeit wird neu gesetzt
		
		First_Run = false;						//Booleanvariable die Angibt ob das Messer schonmal gespawned wurde
		Player_animator.SetInteger (this.gameObject.name,1);

	}

	public void Refresh_animation_for_shop () //Falls man das "Waffe kaufen"-Interface nochmal aufruft funktioniert die Animation sonst nicht mehr
	{
		Player_animator.SetInteger (this.gameObject.name,1);
	}
	
	void Update ()
	{
        if (showForShop)
        {
            return;
        }
		
		Munition_Cout.text = "&";
		//Input State holen	
		Input_Aim = player.GetComponent<Inputs>().Input_Aim;
		Input_Idle = player.GetComponent<Inputs>().Input_Idle;
		Input_Shoot = player.GetComponent<Inputs>().Input_Shoot;
		
		//Ladeanim
		if(First_Run == false)
		{
			First_Run = true;
			Player_animator.SetInteger (this.gameObject.name,1);	//In den idle mode versetzten
	
		}
		
		//Statechanger
		if(Input_Idle == true && Input_Shoot == true)	//wenn im "idle"-Zustand und die "shoot"-Taste gedrückt wird
		{
			idle_hit = true;
			aim_hit = false;
			idle = false;
		}

		if(Input_Aim == true && Input_Shoot == true)	//wenn im "aim"-Zustand und die "shoot"-Taste gedrückt wird
		{
			idle_hit = false;
			aim_hit = true;
			idle = false;
		}
		
		if(Input_Shoot == false)
		{
			idle_hit = false;
			aim_hit = false;
			idle = true;
			
			Player_animator.SetInteger (this.gameObject.name,1);	//In den idle mode versetzten
			Currently_on_work = false;
		}

			
		//Status zuweisung
		if(Currently_on_work == false)	//Das Messer darf nicht die ganze Zeit "idlen" oder "zielen" wenn man dazu gekommen ist (für festgelegte Zeit nicht)
		{
			if(idle_hit == true)
			{
				HitCouroutine = StartCoroutine(Hit("idle"));
				BerserkerDmgScript.GetComponent<BerserkerDmg>().Attacking = true;
			}
			if(aim_hit == true)
			{
				HitCouroutine = StartCoroutine(Hit("aim"));
				BerserkerDmgScript.GetComponent<BerserkerDmg>().Attacking = true;
			}
			if(idle == true && aim_hit == false && idle_hit == false)
			{
				Player_animator.SetInteger (this.gameObject.name,1);
				BerserkerDmgScript.GetComponent<BerserkerDmg>().Attacking = false;
			}
		}
	}
	
	IEnumerator Hit(string HitType)	//Messeraniamtion;
	{
		Currently_on_work = true;
		
		if(HitType.Equals("aim"))
		{
			Player_animator.SetInteger (this.gameObject.name,2);
			AudioSource.PlayClipAtPoint(Hit_sound, transform.position);
			yield return new WaitForSeconds(Hit_sound.length);
		}

		if(HitType.Equals("idle"))
		{
			AudioSource.PlayClipAtPoint(Hit_sound, transform.position);
			
			Player_animator.SetInteger (this.gameObject.name,3);
			yield return new WaitForSeconds(Hit_sound.length);
		}

		Player_animator.SetInteger (this.gameObject.name,1);
		StopCoroutine(HitCouroutine);
		Currently_on_work = false;
	}
}

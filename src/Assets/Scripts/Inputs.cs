using UnityEngine;

/// <summary>
/// Turns touches into per-frame movement, aim, shoot and reload flags that other scripts read.
/// </summary>
public class Inputs : MonoBehaviour 
{
	public bool Input_W;
	public bool Input_s;
	public bool Input_a;
	public bool Input_d;
	public bool Input_reload;
	public bool Input_Aim;
	public bool Input_Idle;
	public bool Input_Shoot;

	public GameObject inventory;
	public Camera cam;
	//string um Touchcontrolls auf Android an und aus zu schalten
	public string[] Toggle_on_touches;
	//toggle variablen weil die Android steuerung bei Press und bei Hold anders reagieren muss
	public bool Rechts_status;
	public bool Links_status;
	public bool Oben_status;
	public bool Unten_status;
	public bool Reload_status;
	public bool Hit_oben_status;
	public bool Hit_unten_status;
	
	//COde als die Munni DIsplays Android aktualisert
	public GameObject buy_ammo_sniper;
	public GameObject buy_ammo_m79;
	public GameObject buy_ammo_gas;
	public GameObject buy_ammo_lawrocket;
	public GameObject buy_ammo_shotgun;
	public GameObject buy_ammo_rilf;
	public GameObject buy_ammo_pistol;
	//code um die Slots zu aendern
	public GameObject slot1;
	public GameObject slot2;
	public GameObject slot3;
	public GameObject slot4;
	
	public GameObject Lost;
	
	void Update()
	{
		// Only touch input is polled here, so the keyboard and mouse mapping in Input_pc has no
		// effect on the flags.
		Input_Android();
	}
	
	void Input_pc()
	{
		//PC
		Input_W = Input.GetKey (KeyCode.W);
		
		Input_s = Input.GetKey (KeyCode.S);
		
		Input_a = Input.GetKey (KeyCode.A);
		
		Input_d = Input.GetKey (KeyCode.D);
		
		Input_reload = Input.GetKey (KeyCode.R);
		
		Input_Aim = Input.GetButton("Fire2");
		Input_Idle = !Input.GetButton("Fire2");
		
		Input_Shoot = Input.GetButton("Fire1") && !inventory.activeSelf;
	}
	void Input_Android()
	{
		
		// Every flag is reset each frame, so a button counts only while a finger rests on it. With
		// no touches, all flags are false except Idle.
		Input_W = false;
		Input_s =false;
		Input_d = false;
		Input_a = false;
		Input_reload = false;
		
		Input_Shoot = false;
		Input_Aim = false;
		Input_Idle = true;
		
		
		foreach(Touch finger in Input.touches)
		{
			Ray raytouch = cam.ScreenPointToRay(finger.position);
			RaycastHit touch;
			
			// Touches that hit no collider are ignored.
			if(!Physics.Raycast(raytouch, out touch))
			{
				continue;
			}
			
			//wenn man auf Menue taped
			if(touch.collider.tag == "menu")
			{
				// These buttons have no phase check, so they fire on every frame the finger stays
				// on them.
				Lost.GetComponent<LoadLevel>().Load_menu();
			}
			//Wenn man auf Watch Add taped
			if(touch.collider.tag == "watchadd")
			{
				Lost.GetComponent<LoadLevel>().WatchADd();
			}
			//wenn man auf slot 1 taped
			if(touch.collider.tag == "slot1")
			{
				slot1.GetComponent<Load_slot>().change_Slot();
			}
			//wenn man auf slot 2 taped
			if(touch.collider.tag == "slot2")
			{
				slot2.GetComponent<Load_slot>().change_Slot();
			}
			//wenn man auf slot 3 taped
			if(touch.collider.tag == "slot3")
			{
				slot3.GetComponent<Load_slot>().change_Slot();
			}
			//wenn man auf slot 4 taped
			if(touch.collider.tag == "slot4")
			{
				slot4.GetComponent<Load_slot>().change_Slot();
			}	
			
			//wenn man auf inventar taped (nur beim Aufsetzen des Fingers)
			if(touch.collider.tag == "inventory" && finger.phase == TouchPhase.Began)
			{
				// Limiting this to Began keeps a held finger from flipping the inventory every
				// frame. The ammo displays are refreshed right after each toggle.
				inventory.GetComponent<Set_active_of>().ChangeStaat();
				
				buy_ammo_sniper.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_m79.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_gas.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_lawrocket.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_shotgun.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_rilf.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_pistol.GetComponent<ammo_gas>().UpdateAmmo();
			}
			//wenn man Inventar schliesst
			if(touch.collider.tag == "Close_inventory" && finger.phase == TouchPhase.Began)
			{
				//=>status des Inventars wird gewecheselt
				inventory.GetComponent<Set_active_of>().ChangeStaat();
				//refresh der Code

				buy_ammo_sniper.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_m79.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_gas.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_lawrocket.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_shotgun.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_rilf.GetComponent<ammo_gas>().UpdateAmmo();
				buy_ammo_pistol.GetComponent<ammo_gas>().UpdateAmmo();
			}
			
			
				// Flags are only ever set to true inside the loop, so several fingers can hold
				// several directions at once.
				if(touch.collider.tag == "oben")
				{
					Input_W = true;
				}
				
				if(touch.collider.tag == "unten")
				{
					Input_s = true;
				}
				
				if(touch.collider.tag == "rechts")
				{
					Input_d = true;
				}
				if(touch.collider.tag == "links")
				{
					Input_a = true;
				}
				
			
			
			if(touch.collider.tag == "hitoben")
			{
					
					// If both hit buttons are touched, whichever touch comes later in
					// Input.touches decides the aim state.
					Input_Aim = true;
					Input_Idle = false;
			}
			if(touch.collider.tag == "hitunten")
			{
					
					Input_Aim =false;
					Input_Idle = true;

			}
				
				if(touch.collider.tag == "hitoben" || touch.collider.tag == "hitunten")
				{
					// Both hit buttons shoot. They differ only in whether aiming is on.
					Input_Shoot = true;
				
				}
				
				if(touch.collider.tag == "reload")
				{
					Input_reload = true;
				}
			
			
			
			
				
		}

	}
}

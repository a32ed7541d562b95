/*
 * Moves a projectile straight ahead each frame and reacts by tag to each collider its trigger
 * enters. Block hits spawn an effect, play a sound and remove the bullet. Zombie head and body
 * hits find a gore component on the part that Send_to_parent points at, pass it damage and
 * subtract what was spent from Damage. Vest hits let ProtectVest soak part or all of the damage.
 * Damage is shared by both methods: a hit that leaves it at 1 or less makes the next Update
 * destroy the bullet, while a larger leftover lets it fly on into further colliders.
 */
using UnityEngine;

public class bullet : MonoBehaviour {


	/// <summary>
	/// Distance moved along the bullet's local forward axis on every Update call, not per second,
	/// so the real speed follows the frame rate.
	/// </summary>
	public float Bullet_Speed;
	/// <summary>
	/// Remaining damage the bullet can deal. Hits lower it, and at 1 or less Update destroys the
	/// bullet. Body hits use its integer part and head hits use twice that.
	/// </summary>
	public float Damage;


	/// <summary>
	/// Passed unchanged as the second argument of every Head_damage and body_damage call below.
	/// </summary>
	public bool Destroy_able ;
	/// <summary>
	/// Passed as the third argument of body_damage only; head hits pass false there instead.
	/// </summary>
	public bool is_Cut_Off_body;
	// we use that for the Particle system we have on all special kind of Blood mats
	public GameObject Blood_splatter;
	// we use that for the Particle system that shows the scratch in the Right Wall mat
	public GameObject BLockHit_splatter;

	/// <summary>
	/// Played at the bullet's position when a "block" collider is entered.
	/// </summary>
	public AudioClip BlockHit_sound;
	/// <summary>
	/// Played at the hit point on every zombie head or body hit, even when the part's health is
	/// already below 1 and no damage follows.
	/// </summary>
	public AudioClip BulletHitFlesh;

	/// <summary>
	/// Guard so only one of the three damage branches in a zombie section runs. The first matching
	/// branch sets it, later branches see true and skip, and the section resets it to false at its
	/// end.
	/// </summary>
	private bool executed_dmg;

	/// <summary>
	/// Lifetime in frames, counted down once per Update.
	/// </summary>
	int usualDestroyTime  = 150;

	/// <summary>
	/// Played at the hit point when a "weste" collider is entered.
	/// </summary>
	public AudioClip sound_hit_weste;

	/// <summary>
	/// Spawned with the bullet's position and rotation on a "weste" hit; unlike the blood splatter
	/// it is not parented to what was hit.
	/// </summary>
	public GameObject westeSplatter;





	// Update is called once per frame
	void Update () {
		// The count drops before the check, so starting from 150 the value reaches 0 on the 150th
		// Update and the bullet is destroyed then.
		usualDestroyTime -- ;

		// This check is how a spent bullet disappears: zombie and vest hits set Damage to 0
		// instead of destroying the bullet themselves, so it is removed one frame after the hit.
		if (Damage <= 1 || usualDestroyTime < 1) {
			Destroy (gameObject);
		}


		// Destroy only takes effect at the end of the frame, so the bullet still moves on the
		// frame it is destroyed. Translate works in local space by default, so the bullet flies
		// along its own facing.
		transform.Translate (Vector3.forward*Bullet_Speed);

	}
	/// <summary>
	/// Each tag test below is a separate if rather than else-if. A collider has one tag, so at most
	/// one section runs per call. Every zombie section returns early, before any damage, splatter
	/// or reset, when the part's z_health is already below 1.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{

		// when a bullet hits a trigger do a certain thing

		if (other.tag == "block") {
			// The effect keeps the bullet's rotation and stays unparented in world space.
			Instantiate (BLockHit_splatter, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint (BlockHit_sound, transform.position);
			// The bullet is removed here whatever Damage it still has.
			Destroy (gameObject);
		}


		// Headshot section for zombie type 1. The sections for types 2 to 8 follow the same steps
		// with their own gore component.
		if (other.tag == "zombie1_head") {
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			// The hit collider only carries Send_to_parent; damage goes to the zombie01_gore on
			// the GameObject it points at.
			zombie01_gore Parent_gore = other.GetComponent<Send_to_parent> ().Parent_zombie_part.GetComponent<zombie01_gore> ();

			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			// The cast binds before the multiplication, so the fraction is dropped first: Damage
			// 7.9 gives 7 * 2 = 14 head damage.
			int Damage_int = (int)Damage*2;
			// Health is read once here, before any damage is dealt, and all three comparisons use
			// this value.
			int Health_z = Parent_gore.z_health;

			if (Parent_gore.z_health < 1) {
				return;
			}
			// This branch and the next spend the whole bullet: Damage becomes 0 and the full
			// doubled value goes to Head_damage.
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_gore.Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}
			if (Damage_int < Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_gore.Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}
			// Overkill branch. The doubled damage is still passed in full, but the bullet keeps
			// what was not needed.
			if (Damage_int > Health_z && executed_dmg == false) {
				executed_dmg = true;

				// Health is halved to convert back from doubled head units, and it is read before
				// Head_damage runs. Example: Damage 30 against health 40 gives Damage_int 60 > 40,
				// so Damage becomes 30 - 40 / 2 = 10 and the bullet flies on.
				Damage -= Parent_gore.z_health / 2f;
				Parent_gore.Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}

			// Without this reset the next collider this bullet enters would skip all three damage
			// branches.
			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			// Parenting the blood effect to the hit collider makes it follow that part as it
			// moves.
			splatter.transform.parent = other.transform;
		}
		// Body section for zombie type 1. It works like the head section, but damage is not
		// doubled and body_damage also gets is_Cut_Off_body.
		if (other.tag == "zombie1_body") {

			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			// The cast truncates toward zero, so Damage 12.6 deals 12 body damage.
			int Damage_int = (int)Damage ;


			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Health_z = Parent_zombie_part.GetComponent<zombie01_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie01_gore> ().z_health < 1) {
				return;
			}
			// An exact kill matches this branch first. It sets executed_dmg, so the overlapping <=
			// branch below does not run again.
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie01_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			// Reached only when Damage_int is below health: the bullet deals everything it has and
			// is spent.
			if (Damage_int <= Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie01_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			// Reached only when Damage_int exceeds health. The full pre-hit health is subtracted:
			// Damage 30 against health 20 leaves 10, enough to carry on into the next collider.
			if (Damage_int >= Health_z && executed_dmg == false) {
				executed_dmg = true;
				Damage -= Parent_zombie_part.GetComponent<zombie01_gore> ().z_health;
				Parent_zombie_part.GetComponent<zombie01_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}

			executed_dmg = false;


			// A blood effect appears on every body hit that passed the health check, whichever
			// damage branch ran.
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform ;

		}



		//VVVIIIIIILLLLEEE_____22222
		if (other.tag == "zombie2_head") {
			// Same steps as the zombie type 1 head section, using the zobmie2_gore component.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);
			zobmie2_gore Parent_gore = other.GetComponent<Send_to_parent> ().Parent_zombie_part.GetComponent<zobmie2_gore> ();

			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Damage_int = (int)Damage*2;
			int Health_z = Parent_gore.z_health;

			if (Parent_gore.z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_gore.Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}
			if (Damage_int < Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_gore.Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}
			if (Damage_int > Health_z && executed_dmg == false) {
				executed_dmg = true;

				// Half the health is subtracted for the same reason as in the type 1 head section,
				// since head damage is doubled.
				Damage -= Parent_gore.z_health / 2f;
				Parent_gore.Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}

			executed_dmg = false;

			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform;
		}

		if (other.tag == "zombie2_body") {
			// Same steps as the zombie type 1 body section, using zobmie2_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			int Damage_int = (int)Damage ;


			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Health_z = Parent_zombie_part.GetComponent<zobmie2_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zobmie2_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zobmie2_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int <= Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zobmie2_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int >= Health_z && executed_dmg == false) {
				executed_dmg = true;
				// Full health is subtracted here because body damage is not doubled.
				Damage -= Parent_zombie_part.GetComponent<zobmie2_gore> ().z_health;
				Parent_zombie_part.GetComponent<zobmie2_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}

			executed_dmg = false;

			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform ;

		}



		// VVVIIIIIILLLLEEE  33333
		if (other.tag == "zombie3_head") {
			// Head section for zombie type 3, working through zombie3_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			zombie3_gore Parent_gore = other.GetComponent<Send_to_parent> ().Parent_zombie_part.GetComponent<zombie3_gore> ();

			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Damage_int = (int)Damage*2;
			int Health_z = Parent_gore.z_health;

			if (Parent_gore.z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_gore.Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}
			if (Damage_int < Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_gore.Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}
			if (Damage_int > Health_z && executed_dmg == false) {
				executed_dmg = true;

				// The leftover is computed from health read before Head_damage runs, so the amount
				// the bullet keeps does not depend on what that call changes.
				Damage -= Parent_gore.z_health / 2f;
				Parent_gore.Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}

			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform;
		}

		if (other.tag == "zombie3_body") {
			// Body section for zombie type 3, working through zombie3_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			int Damage_int = (int)Damage ;


			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Health_z = Parent_zombie_part.GetComponent<zombie3_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie3_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie3_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int <= Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie3_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int >= Health_z && executed_dmg == false) {
				executed_dmg = true;
				Damage -= Parent_zombie_part.GetComponent<zombie3_gore> ().z_health;
				Parent_zombie_part.GetComponent<zombie3_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}

			executed_dmg = false;

			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform ;


		}

		// VVVIIIIIILLLLEEE 44444
		if (other.tag == "zombie4_head") {
			// Head section for zombie type 4. It fetches zombie4_gore with GetComponent on each
			// use instead of keeping a reference; every call returns the component on the same
			// part.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Damage_int = (int)Damage*2;
			int Health_z = Parent_zombie_part.GetComponent<zombie4_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie4_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie4_gore> ().Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}
			if (Damage_int < Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie4_gore> ().Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}
			if (Damage_int > Health_z && executed_dmg == false) {
				executed_dmg = true;

				// Same leftover rule as the other head sections: Damage 20 against health 30 gives
				// Damage_int 40 > 30 and leaves 20 - 15 = 5.
				Damage -= Parent_zombie_part.GetComponent<zombie4_gore> ().z_health / 2f;
				Parent_zombie_part.GetComponent<zombie4_gore> ().Head_damage (Damage_int, Destroy_able, false);
				Debug.Log (" here");
			}

			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform;
		}

		if (other.tag == "zombie4_body") {
			// Body section for zombie type 4, using zombie4_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			int Damage_int = (int)Damage ;


			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Health_z = Parent_zombie_part.GetComponent<zombie4_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie4_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie4_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int <= Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie4_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int >= Health_z && executed_dmg == false) {
				executed_dmg = true;
				// Same leftover rule as the other body sections: Damage 20 against health 15
				// leaves 5, so the bullet keeps flying.
				Damage -= Parent_zombie_part.GetComponent<zombie4_gore> ().z_health;
				Parent_zombie_part.GetComponent<zombie4_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform ;


		}
		// bullet hits the weste
		if (other.tag == "weste") {

			// A vest hit never destroys the bullet here; it only lowers Damage, and Update removes
			// the bullet if that reaches 1 or less.
			AudioSource.PlayClipAtPoint (sound_hit_weste, transform.position);

			Instantiate (westeSplatter , transform.position, transform.rotation);

			// Protection is read once, before Vest_hit runs, and all three comparisons use this
			// value.
			int vest_pro = other.GetComponent<ProtectVest> ().Protection;
			int Damage_int = (int)Damage ;

			// the vest can protect more than the bullet damage
			if (vest_pro > (int)Damage) {
				// Vest_hit gets the integer part of Damage, and the bullet is spent.
				other.GetComponent<ProtectVest> ().Vest_hit ((int)Damage);
				Damage = 0; 
			}
			// bullet has the same value as the vest can protect
			if (vest_pro == (int)Damage) {
				// With equal values the vest takes the whole hit and the bullet is spent.
				other.GetComponent<ProtectVest> ().Vest_hit ((int)Damage);
				Damage = 0;
			}
			// bullet has more value than the vest can protect
			if (vest_pro < (int)Damage) {
				
				// Damage_int becomes what the vest could not stop: Damage 25 against Protection 10
				// leaves 15.
				Damage_int -= vest_pro ;

				// Vest_hit still gets the full damage, 25 in that example, because Damage has not
				// been updated yet.
				other.GetComponent<ProtectVest> ().Vest_hit ((int)Damage);
				// The bullet keeps the surplus as a whole number and can go on to hit what lies
				// behind the vest.
				Damage = Damage_int;

			}
		}




		// VVVIIIIIILLLLEEE 55555
		if (other.tag == "zombie5_head") {
			// Head section for zombie type 5, using zombie5_gore. It matches the other head
			// sections but does not log.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Damage_int = (int)Damage*2;
			int Health_z = Parent_zombie_part.GetComponent<zombie5_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie5_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie5_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}
			if (Damage_int < Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie5_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}
			if (Damage_int > Health_z && executed_dmg == false) {
				executed_dmg = true;

				// Half the health is subtracted because head damage is doubled.
				Damage -= Parent_zombie_part.GetComponent<zombie5_gore> ().z_health / 2f;
				Parent_zombie_part.GetComponent<zombie5_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}

			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform;
		}

		if (other.tag == "zombie5_body") {
			// Body section for zombie type 5, using zombie5_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			int Damage_int = (int)Damage ;


			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Health_z = Parent_zombie_part.GetComponent<zombie5_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie5_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie5_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int <= Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie5_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int >= Health_z && executed_dmg == false) {
				executed_dmg = true;
				// Full pre-hit health is subtracted and the rest stays on the bullet.
				Damage -= Parent_zombie_part.GetComponent<zombie5_gore> ().z_health;
				Parent_zombie_part.GetComponent<zombie5_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);
			}

			executed_dmg = false;


			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform ;

		}

		//  VVVIIIIIILLLLEEE 6 66 6 6 66 
		if (other.tag == "zombie6_head") {
			// Head section for zombie type 6, using zombie6_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Damage_int = (int)Damage*2;
			int Health_z = Parent_zombie_part.GetComponent<zombie6_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie6_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie6_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}
			if (Damage_int < Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie6_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}
			if (Damage_int > Health_z && executed_dmg == false) {
				executed_dmg = true;

				// Same leftover rule as the other head sections.
				Damage -= Parent_zombie_part.GetComponent<zombie6_gore> ().z_health / 2f;
				Parent_zombie_part.GetComponent<zombie6_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}

			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform;
		}

		if (other.tag == "zombie6_body") {
			// Body section for zombie type 6, using zombie6_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			int Damage_int = (int)Damage ;


			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Health_z = Parent_zombie_part.GetComponent<zombie6_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie6_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie6_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int <= Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie6_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int >= Health_z && executed_dmg == false) {
				executed_dmg = true;
				Damage -= Parent_zombie_part.GetComponent<zombie6_gore> ().z_health;
				Parent_zombie_part.GetComponent<zombie6_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			// The reset lets the next collider entered by this bullet run a damage branch.
			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform ;


		}

		// VVVIIIIIILLLLEEE 77777 77777 77 77 77
		if (other.tag == "zombie7_head") {
			// Head section for zombie type 7, using zombie7_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Damage_int = (int)Damage*2;
			int Health_z = Parent_zombie_part.GetComponent<zombie7_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie7_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie7_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}
			if (Damage_int < Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie7_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}
			if (Damage_int > Health_z && executed_dmg == false) {
				executed_dmg = true;

				// Same leftover rule as the other head sections.
				Damage -= Parent_zombie_part.GetComponent<zombie7_gore> ().z_health / 2f;
				Parent_zombie_part.GetComponent<zombie7_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}

			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform;
		}

		if (other.tag == "zombie7_body") {
			// Body section for zombie type 7, using zombie7_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			int Damage_int = (int)Damage ;


			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Health_z = Parent_zombie_part.GetComponent<zombie7_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie7_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie7_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int <= Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie7_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int >= Health_z && executed_dmg == false) {
				executed_dmg = true;
				Damage -= Parent_zombie_part.GetComponent<zombie7_gore> ().z_health;
				Parent_zombie_part.GetComponent<zombie7_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform ;


		}


		// VVVIIIIIILLLLEEE  8 8 8 88 88  88 88 
		if (other.tag == "zombie8_head") {
			// Head section for zombie type 8, using zombie8_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Damage_int = (int)Damage*2;
			int Health_z = Parent_zombie_part.GetComponent<zombie8_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie8_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie8_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}
			if (Damage_int < Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie8_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}
			if (Damage_int > Health_z && executed_dmg == false) {
				executed_dmg = true;

				// Same leftover rule as the other head sections.
				Damage -= Parent_zombie_part.GetComponent<zombie8_gore> ().z_health / 2f;
				Parent_zombie_part.GetComponent<zombie8_gore> ().Head_damage (Damage_int, Destroy_able, false);
			}

			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			splatter.transform.parent = other.transform;
		}

		if (other.tag == "zombie8_body") {
			// Body section for zombie type 8, using zombie8_gore.
			AudioSource.PlayClipAtPoint (BulletHitFlesh, transform.position);

			int Damage_int = (int)Damage ;


			GameObject Parent_zombie_part = other.GetComponent<Send_to_parent> ().Parent_zombie_part;

			int Health_z = Parent_zombie_part.GetComponent<zombie8_gore> ().z_health;

			if (Parent_zombie_part.GetComponent<zombie8_gore> ().z_health < 1) {
				return;
			}
			if (Damage_int == Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie8_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int <= Health_z && executed_dmg == false) {
				executed_dmg = true;

				Damage = 0;
				Parent_zombie_part.GetComponent<zombie8_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			if (Damage_int >= Health_z && executed_dmg == false) {
				executed_dmg = true;
				// Full pre-hit health is subtracted and the rest stays on the bullet.
				Damage -= Parent_zombie_part.GetComponent<zombie8_gore> ().z_health;
				Parent_zombie_part.GetComponent<zombie8_gore> ().body_damage (Damage_int, Destroy_able, is_Cut_Off_body);

			}
			executed_dmg = false;
			GameObject splatter = Instantiate (Blood_splatter, transform.position, transform.rotation);
			// The splatter is parented to the hit collider so it follows that part.
			splatter.transform.parent = other.transform ;


		}





	}



}

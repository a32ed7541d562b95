/*
 * Handles melee hits from a trigger collider. When another collider enters while Attacking is true
 * and Hitted_for_this_row is false, that collider's tag picks the reaction. Tags zombie1 to
 * zombie8 with a _body or _head suffix play sound_hit and spawn BLood_hit at this object's pose.
 * They then pass schaden, with destroyAble and cutOff both true, to the matching gore component's
 * body_damage or Head_damage. The weste tag instead plays sound_hit_weste, spawns Weste_spltter,
 * clears Attacking and hands schaden to ProtectVest.Vest_hit. updateAmmo writes a fixed string to
 * ammoGui.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BerserkerDmg : MonoBehaviour
{
    public Text ammoGui;

    /// <summary>
    /// Damage amount, passed unchanged to every damage call in OnTriggerEnter, whether body, head
    /// or vest.
    /// </summary>
    public int schaden;

    public GameObject BloodSplatter;

    public GameObject Weste_spltter;

    public GameObject Blood_spawn_position;

    /// <summary>
    /// Must be true for any branch of OnTriggerEnter to react. Within this class only the vest
    /// branch changes it, and that branch sets it to false.
    /// </summary>
    public bool Attacking;

    /// <summary>
    /// Must be false for any branch to react. This class only reads it.
    /// </summary>
    public bool Hitted_for_this_row;

    /// <summary>
    /// Played for every zombie body or head hit. Vest hits use sound_hit_weste instead.
    /// </summary>
    public AudioClip sound_hit;

    public AudioClip sound_hit_weste;

    /// <summary>
    /// Effect spawned at this object's position and rotation for every zombie body or head hit.
    /// </summary>
    public GameObject BLood_hit;

    public BerserkerDmg()
    {
    }

    public void updateAmmo()
    {
        // Writes a fixed string. ammoGui must be assigned, or this line throws.
        ammoGui.text = "&";
    }

    /// <summary>
    /// Each tag test is a separate if, not an else-if. The tags are distinct strings, so at most
    /// one branch matches a given collider.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        // The hit collider is only a part of the zombie. Its Send_to_parent.Parent_zombie_part
        // leads to the object that carries the zombie01_gore component.
        if (other.tag == "zombie1_body" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            // Precondition: the collider needs Send_to_parent and the parent object needs
            // zombie01_gore. Otherwise GetComponent yields null and the chained call throws.
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie01_gore>().body_damage(schaden, destroyAble: true, cutOff: true);
        }
        // The head branch mirrors the body branch but calls Head_damage. Zombie hits leave
        // Attacking set, so later colliders entering in the same swing are still checked.
        if (other.tag == "zombie1_head" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie01_gore>().Head_damage(schaden, destroyAble: true, cutOff: true);
        }
        // The zombie2 branches use the component type zobmie2_gore, spelled as shown.
        if (other.tag == "zombie2_body" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zobmie2_gore>().body_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie2_head" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zobmie2_gore>().Head_damage(schaden, destroyAble: true, cutOff: true);
        }
        // zombie3 and zombie4 repeat the same body and head pattern, each routed to its own gore
        // type.
        if (other.tag == "zombie3_body" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie3_gore>().body_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie3_head" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie3_gore>().Head_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie4_body" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie4_gore>().body_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie4_head" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie4_gore>().Head_damage(schaden, destroyAble: true, cutOff: true);
        }
        // The vest branch differs from the zombie branches in three ways. ProtectVest is fetched
        // from the collider itself, not through Send_to_parent. It uses its own sound and effect.
        // It sets Attacking to false, so every further collider is ignored until Attacking is set
        // again.
        if (other.tag == "weste" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit_weste, base.transform.position);
            UnityEngine.Object.Instantiate(Weste_spltter, base.transform.position, base.transform.rotation);
            // Attacking is cleared before Vest_hit runs, so the gate is already closed even if
            // that call throws.
            Attacking = false;
            other.transform.GetComponent<ProtectVest>().Vest_hit(schaden);
        }
        // zombie5 to zombie8 follow the zombie1 pattern: sound_hit, BLood_hit, then body_damage or
        // Head_damage on the type named after the tag.
        if (other.tag == "zombie5_body" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie5_gore>().body_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie5_head" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie5_gore>().Head_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie6_body" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie6_gore>().body_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie6_head" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie6_gore>().Head_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie7_body" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie7_gore>().body_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie7_head" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie7_gore>().Head_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie8_body" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie8_gore>().body_damage(schaden, destroyAble: true, cutOff: true);
        }
        if (other.tag == "zombie8_head" && Attacking && !Hitted_for_this_row)
        {
            AudioSource.PlayClipAtPoint(sound_hit, base.transform.position);
            UnityEngine.Object.Instantiate(BLood_hit, base.transform.position, base.transform.rotation);
            // As in every zombie branch, the head hit passes destroyAble and cutOff as true, the
            // same as the body hits.
            other.GetComponent<Send_to_parent>().Parent_zombie_part.GetComponent<zombie8_gore>().Head_damage(schaden, destroyAble: true, cutOff: true);
        }
    }
}

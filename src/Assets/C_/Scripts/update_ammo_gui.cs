/*
 * Declares an empty MonoBehaviour, so attaching it to an object has no effect.
 */
using UnityEngine;

public class update_ammo_gui : MonoBehaviour {

}

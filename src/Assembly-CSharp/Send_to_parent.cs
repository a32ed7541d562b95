/*
 * Holds one public GameObject reference, Parent_zombie_part, and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
public class Send_to_parent : MonoBehaviour {
public GameObject Parent_zombie_part;
}

/*
 * Destroys the object assigned to destory_obj when destroy_firstshow is called.
 */
using UnityEngine;

public class destory : MonoBehaviour
{
	public GameObject destory_obj;

	public void destroy_firstshow()
	{
		GameObject.Destroy(destory_obj);
	}
}

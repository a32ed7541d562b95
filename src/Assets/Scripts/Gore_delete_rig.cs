using UnityEngine;
using System.Collections;

public class Gore_delete_rig : MonoBehaviour 
{
	public SphereCollider[] Colliderr;
	public Rigidbody[] Physic_Rig;
	public void Remove_Rigdoll_component()
	{
	
			//Collider an
			foreach(var TheRig in Colliderr)
		{
			if(TheRig != null)
			{
				TheRig.enabled = true;
			}
		}
			
			//Rigidbody kinematic aus um physiks an zu schalten
			foreach(var TheRig in Physic_Rig)
			{
				if(TheRig != null)
				{
					TheRig.isKinematic = false;
				}
			}
			//Nach einiger Sekunden die Physik wieder ausstellen
			StartCoroutine(DelayRigOFF());
			
			//gameobject in dem das script liegt auch noch zerstoeren, weil ansonsten der rigidbody immer noch vorhanden waere
			Destroy(this.gameObject,6);
	
	}
	//Coroutine um den Rigidbody "abzuschalten" nachdem ein paar sekunden vergangen sind
	public IEnumerator DelayRigOFF()
	{
		yield return new WaitForSeconds(5);
		
		foreach(var TheRig in Physic_Rig)
		{
			if(TheRig != null)
			{
				TheRig.isKinematic = true;
			}
		}
		
		foreach(var TheRig in Colliderr)
		{
			if(TheRig != null)
			{
				TheRig.enabled = false;
			}
		}
	}
}

using UnityEngine;

public class delteTimer : MonoBehaviour
{
	public float DeleteTime;
	// Use this for initialization
	void Start ()
	{
		GameObject.Destroy(this.gameObject,DeleteTime);
	}
}

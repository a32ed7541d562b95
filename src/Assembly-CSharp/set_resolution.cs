/*
 * Scales the assigned canvas in proportion to screen height, with a height of 720 pixels as the
 * base scale, after a 0.1 second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class set_resolution : MonoBehaviour
{
	public GameObject canvas;
	private Coroutine setRe;
	private void Start()
	{
		setRe = StartCoroutine(setResolution());
	}
	IEnumerator setResolution()
	{
		yield return new WaitForSeconds(0.1f);
		// For example, a screen 1080 pixels high gives 1.5, so a canvas at unit scale becomes 1.5
		// on every axis.
		float newSize = Screen.height / 720f;
		canvas.transform.localScale = new Vector3(canvas.transform.localScale.x * newSize, canvas.transform.localScale.y * newSize, canvas.transform.localScale.z * newSize);
	}
}

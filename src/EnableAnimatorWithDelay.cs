/*
 * Turns the attached Animator on at the end of the frame in which the object is enabled, and turns
 * it off as soon as the object is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnableAnimatorWithDelay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	private void OnEnable()
	{
		StartCoroutine(EnableAnimator());
	}

	IEnumerator EnableAnimator()
	{
		yield return new WaitForEndOfFrame();
		transform.GetComponent<Animator>().enabled = true;
	}

	private void OnDisable()
	{
		transform.GetComponent<Animator>().enabled = false;
	}
}

/*
 * Pauses this object's splineMove when a collider whose root is tagged Truck or AICars enters the
 * trigger, and keeps pausing while a Truck stays inside. When either tag exits, it resumes one
 * second later.
 */
using SWS;
using UnityEngine;
using System.Collections;

public class TrafficDetection : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		print ("Enter in trigger ");
		if (other.transform.root.tag == "Truck")
		{
			this.gameObject.GetComponent<splineMove>().Pause(0);
			print ("Enter in trigger 22 ");
		}
		else if (other.transform.root.tag == "AICars")
		{
			this.gameObject.GetComponent<splineMove>().Pause(0);
		}
	}

	/// <summary>
	/// Only a Truck is paused again on every physics step, so an AICars still inside after a
	/// delayed resume stays moving.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		print ("Enter in trigger ");
		if (other.transform.root.tag == "Truck")
		{
			this.gameObject.GetComponent<splineMove>().Pause(0);
		}
	}

	void OnTriggerExit(Collider other)
	{
		print ("Exit in trigger ");
		if (other.transform.root.tag == "Truck"||other.transform.root.tag == "AICars")
		{
			print ("Exit in trigger ");
			StartCoroutine(delay());
		}
	}
	IEnumerator delay(){
		yield return new WaitForSeconds(1);
		this.gameObject.GetComponent<splineMove>().Resume();
	}
}

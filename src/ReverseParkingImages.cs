/*
 * Plays a short picture sequence when the truck enters a trigger tagged ReverseParkingImages. The
 * truck is frozen, the five images show one at a time, and then the trigger cube is switched off
 * and the truck is released.
 */
using UnityEngine;
using System.Collections;

public class ReverseParkingImages:MonoBehaviour 
{

	public GameObject Image1;
	public GameObject Image2;
	public GameObject Image3;
	public GameObject Image4;
	public GameObject Image5;
	public GameObject Garbage_Truck;
	public GameObject ReverseParkingCube;
	void Start()
	{
		
	}
	void Update()
	{
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="ReverseParkingImages")
		{
			Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = true;
			// Each entry starts its own sequence, and earlier ones are not stopped.
			StartCoroutine("delay");
		}
	}

	/// <summary>
	/// Images 1 to 4 show for 0.7 seconds each and image 5 for 1.5, so the truck stays frozen for
	/// 0.7 × 4 + 1.5 = 4.3 seconds.
	/// </summary>
	IEnumerator delay(){
		Image1.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		Image1.SetActive(false);
		Image2.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		Image1.SetActive(false);
		Image2.SetActive(false);
		Image3.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		Image1.SetActive(false);
		Image2.SetActive(false);
		Image3.SetActive(false);
		Image4.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		Image1.SetActive(false);
		Image2.SetActive(false);
		Image3.SetActive(false);
		Image4.SetActive(false);
		Image5.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		Image1.SetActive(false);
		Image2.SetActive(false);
		Image3.SetActive(false);
		Image4.SetActive(false);
		Image5.SetActive(false);	
		// Switching off the cube keeps the sequence from running again on later passes.
		ReverseParkingCube.SetActive(false);
		Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = false;
	}
}

/*
 * Ends a level when the truck reaches a drop spot. A ReverseParking-tagged collider inside the
 * trigger shows the drop button, and leaving hides it. Clicking plays the dump animation and opens
 * the completion dialog 9 seconds later.
 */
using UnityEngine;
using System.Collections;
using SWS;
using UnityEngine.UI; 
using DG.Tweening;
using System.Collections.Generic;
public class LevelComplete_garbageContainer : MonoBehaviour
{	
	public GameObject DropBtn;
	public GameObject GarbageDrop_Truck_animation;
	public GameObject Truck;
	public GameObject Truck_real;
	public GameObject truck_wheel;
	public GameObject level_complete_anim;
	public GameObject Gameplay;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Only the ReverseParking tag matters; other colliders entering or leaving leave the
		// button as it is.
		if(col.gameObject.tag=="ReverseParking"){
			DropBtn.SetActive(true);
		}
	}	
	
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag=="ReverseParking"){
			DropBtn.SetActive(false);
		}
	}
	
	/// <summary>
	/// No scene check here, unlike the bin script; every click starts the sequence.
	/// </summary>
	public void DropBtnClicked(){
			StartCoroutine("delay");
    }
	
	IEnumerator delay() {		
		DropBtn.SetActive(false);
		Truck.SetActive(false);
		truck_wheel.SetActive(false);	
		// Freezing the real truck stops physics from moving it while the animated copy is shown.
		Truck_real.GetComponent<Rigidbody>().isKinematic = true;	
		GarbageDrop_Truck_animation.SetActive(true);	
        // 6 seconds of dump animation, then 3 of completion animation, before the dialog.
        yield return new WaitForSeconds(6);
		level_complete_anim.SetActive(true);
        yield return new WaitForSeconds(3);
		Gameplay.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug(); 
    }
}

/*
 * Lets the player finish a garbage pickup at a bin. Touching a Bin-tagged collider shows a button,
 * and leaving it hides the button again. Clicking the button freezes the truck's physics and
 * starts a timed sequence chosen by scene name. One kind of sequence plays the truck animation and
 * then opens the level-complete dialog. The other kind plays the same animation and then gives the
 * truck back to the player with the pointers switched.
 */
using UnityEngine;
using System.Collections;
using SWS;
using UnityEngine.UI; 
using DG.Tweening;
using System.Collections.Generic;
public class LevelComplete : MonoBehaviour
{	
	public GameObject BinBtn;
	public GameObject TruckAnim;
	public GameObject Truck;
	public GameObject Bin;
	public GameObject truck_wheel;
	public GameObject level_complete_anim;
	public GameObject Gameplay;
	public GameObject GarbageDropRedPointer;
	public GameObject BinRedPointer;
	public GameObject rings;
	public GameObject Garbage_Truck;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Only colliders tagged exactly "Bin" count; any other tag leaves the button unchanged.
		if(col.gameObject.tag=="Bin"){
			BinBtn.SetActive(true);
		}
	}	
	
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag=="Bin"){
			BinBtn.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Scenes not listed here get no response to the click. Level4 shares delay with Level1, and
	/// Level8 shares delay4 with Level6.
	/// </summary>
	public void BinBtnClicked(){
		if (Application.loadedLevelName == "Level1") {
			// A kinematic body ignores forces, so the truck stays put while the animation plays.
			Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = true;
			// Coroutines are started by name string, so renaming a method breaks this call without
			// a compile error.
			StartCoroutine ("delay");
		}else if(Application.loadedLevelName == "Level3")
		{
			Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine ("delay3");			
		}else if(Application.loadedLevelName == "Level4")
		{
			Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine ("delay");			
		}
		else if(Application.loadedLevelName == "Level6")
		{
			Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine ("delay4");			
		}
		else if(Application.loadedLevelName == "Level7")
		{
			Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine ("delay7");			
		}
		else if(Application.loadedLevelName == "Level8")
		{
			Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine ("delay4");			
		}
    }
	
	IEnumerator delay() {
		BinBtn.SetActive(false);
		rings.SetActive(false);
		Truck.SetActive(false);
		Bin.SetActive(false);
		truck_wheel.SetActive(false);
		TruckAnim.SetActive(true);
        // The player waits 22 seconds from click to dialog: 14 for the truck animation, then 8 for
        // the completion animation.
        yield return new WaitForSeconds(14);
		level_complete_anim.SetActive(true);
        yield return new WaitForSeconds(8);
		Gameplay.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug(); 
    }
	
	IEnumerator delay3() {
		BinBtn.SetActive(false);
		rings.SetActive(false);
		Truck.SetActive(false);
		Bin.SetActive(false);
		truck_wheel.SetActive(false);
		TruckAnim.SetActive(true);
        yield return new WaitForSeconds(14);		
		// After the 14-second animation, physics and the visible truck come back so the player can
		// drive on. The drop pointer appears and the bin pointer goes away.
		Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = false;
		GarbageDropRedPointer.SetActive(true);
		BinRedPointer.SetActive(false);
		Truck.SetActive(true);
		Bin.SetActive(true);
		truck_wheel.SetActive(true);
		TruckAnim.SetActive(false);
    }
	
	/// <summary>
	/// Same steps and timings as delay3, reached from Level6 and Level8.
	/// </summary>
	IEnumerator delay4() {
		BinBtn.SetActive(false);
		rings.SetActive(false);
		Truck.SetActive(false);
		Bin.SetActive(false);
		truck_wheel.SetActive(false);
		TruckAnim.SetActive(true);
        yield return new WaitForSeconds(14);		
		Garbage_Truck.GetComponent<Rigidbody> ().isKinematic = false;
		GarbageDropRedPointer.SetActive(true);
		BinRedPointer.SetActive(false);
		Truck.SetActive(true);
		Bin.SetActive(true);
		truck_wheel.SetActive(true);
		TruckAnim.SetActive(false);
    }
	/// <summary>
	/// Same steps and timings as delay, reached only from Level7.
	/// </summary>
	IEnumerator delay7() {
		BinBtn.SetActive(false);
		rings.SetActive(false);
		Truck.SetActive(false);
		Bin.SetActive(false);
		truck_wheel.SetActive(false);
		TruckAnim.SetActive(true);
        yield return new WaitForSeconds(14);
		level_complete_anim.SetActive(true);
        yield return new WaitForSeconds(8);
		Gameplay.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug(); 
    }
}

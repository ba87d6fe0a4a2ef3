/*
 * Opens the level-fail dialog on GameScript's handler whenever this trigger meets a
 * GameFail-tagged collider.
 */
using UnityEngine;

public class LevelFailScript:MonoBehaviour 
{		
	
	public GameObject GameScript;
	
	void Start()
	{
				
	}
	
	void Update()
	{
			
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="GameFail"){
			GameScript.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
		}
		}	
	
}

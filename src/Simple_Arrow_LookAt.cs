using UnityEngine;
using DG.Tweening;

/// <summary>
/// Turns this object every frame so its forward axis points at target.
/// </summary>
public class Simple_Arrow_LookAt : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Runs every frame, so the arrow follows a moving target; target must be assigned.
		transform.LookAt (target);

	}
}

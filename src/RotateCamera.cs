using UnityEngine;

public class RotateCamera : MonoBehaviour
{
	public Transform target;

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Facing the target and then sliding one unit per second along its own right axis makes
		// the camera circle the target.
		transform.LookAt (target);
		transform.Translate (Vector3.right * Time.deltaTime);
	}
}

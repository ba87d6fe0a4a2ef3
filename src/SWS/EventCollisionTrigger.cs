using UnityEngine;
using UnityEngine.Events;

namespace SWS
{
/// <summary>
/// Script that triggers any UnityEvent when colliding/triggering with other objects.
/// </summary>
public class EventCollisionTrigger : MonoBehaviour
{
    public UnityEvent myEvent;        //Event to trigger
    public bool onTrigger = true;     //Trigger functioning
    public bool onCollision = true;   //Collision functioning

	/// <summary>
	/// Fires for any collider that enters, with no tag check.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {
        if (!onTrigger)
            return;

        myEvent.Invoke();
	}

    void OnCollisionEnter(Collision other)
    {
        if (!onCollision)
            return;

        myEvent.Invoke();
    }

    /// <summary>
    /// Pushes every rigidbody within 5 units away from this object, with upward modifier 100.
    /// navMove objects are stopped first, with their NavMeshAgent off and collider made solid, so
    /// physics can move them.
    /// </summary>
    public void ApplyForce(int power)
    {
        Vector3 center = transform.position;             //center of the spherecast
        float radius = 5.0f;   //radius of the spherecast
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);
        foreach (Collider c in hitColliders)
        {
            navMove move = c.GetComponent<navMove>();
            if (move != null)
            {
                move.Stop();
                c.GetComponent<NavMeshAgent>().enabled = false;
                c.isTrigger = false;
            }
                
			Rigidbody rb = c.GetComponent<Rigidbody>();   
			if(rb != null)
			    rb.AddExplosionForce (power, center, radius, 100);
        }
    }
}
}

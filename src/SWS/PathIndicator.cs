using UnityEngine;
using System.Collections;

namespace SWS
{
/// <summary>
/// Rotates the path indicating arrows in the direction of the path.
/// </summary>

public class PathIndicator : MonoBehaviour
{
    public float modRotation;
    private ParticleSystem pSys;
    
    void Start()
    {
        pSys = GetComponentInChildren<ParticleSystem>();
        StartCoroutine("EmitParticles");
    }

    IEnumerator EmitParticles()
    {
        // Emission starts only after the first frame has rendered.
        yield return new WaitForEndOfFrame();

        while(true)
        {
            //set startRotation our euler rotation
            float rot = (transform.eulerAngles.y+modRotation) * Mathf.Deg2Rad;
            pSys.startRotation = rot;

            pSys.Emit(1);
            yield return new WaitForSeconds(0.2f);
        }
    }
}
}

using UnityEngine;
using DG.Tweening;

public class RotationHelper : MonoBehaviour
{
    public float duration;   //time
    public int rotation;     //X value

    // Use this for initialization
    void Start()
    {
        // Adds `rotation` degrees around local X every `duration` seconds, at constant speed,
        // looping forever.
        transform.DORotate(new Vector3(rotation, 0, 0), duration, RotateMode.LocalAxisAdd)
            .SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
    }
}

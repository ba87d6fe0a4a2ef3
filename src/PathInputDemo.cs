/*
 * Scrubs an object along its path by setting the tween's position directly from the arrow keys,
 * instead of letting the tween play. Progress is kept in seconds of tween time and clamped to the
 * tween's duration.
 */
using UnityEngine;
using SWS;

public class PathInputDemo : MonoBehaviour
{
    public float progress;

    private splineMove move;

    private Animator animator;

    public float speedMultiplier = 10.0f;

    // Use this for initialization
    void Start()
    {
        animator = this.GetComponent<Animator>();
        move = GetComponent<splineMove>();
        move.StartMove();
        move.Pause(0);
        progress = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // With the default multiplier of 10, speedPrc is 0.1, so progress changes by 10 × 0.1 = 1
        // tween second per real second.
        float speedPrc = speedMultiplier / 100;
        float maxValue = move.tween.Duration();
        if (Input.GetKey("right"))
        {
            progress += Time.deltaTime * 10 * speedPrc;
            // Clamping to 0 and Duration() keeps the position on the path at both ends.
            progress = Mathf.Clamp(progress, 0f, maxValue);
            move.tween.fullPosition = progress;
        }
        if (Input.GetKey("left"))
        {
            progress -= Time.deltaTime * 10 * speedPrc;
            progress = Mathf.Clamp(progress, 0f, maxValue);
            move.tween.fullPosition = progress;
        }
        // Holding both keys cancels the movement out, but the walk speed is still sent. At either
        // end the speed is 0, so the animation stops there.
        if((Input.GetKey("right")||Input.GetKey("left"))&&progress!=0&&progress!=maxValue)
            animator.SetFloat("Speed", move.speed);
        else
            animator.SetFloat("Speed", 0f);
    }

    /// <summary>
    /// LateUpdate runs after Update, so this y turn of 180 degrees comes after the frame's path
    /// position has been set.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetKey("left"))
        {
            Vector3 rot = transform.localEulerAngles;
            rot.y += 180;
            transform.localEulerAngles = rot;
        }
    }
}

/*
 * Holds a path mover paused so it advances only on player input. While the mover is stopped, an
 * info box with the current text shows at the right edge of the screen, and the up arrow resumes
 * movement.
 */
using UnityEngine;
using SWS;

public class CameraInputDemo : MonoBehaviour
{
    private splineMove myMove;

	public string infoText = "Welcome to this customized input example";
	
	// Use this for initialization
	void Start ()
    {
        myMove = gameObject.GetComponent<splineMove>();
        // Starting and then pausing at once leaves the object waiting for its first up-arrow
        // press.
        myMove.StartMove();
        myMove.Pause(0);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Input is read only while the tween exists and is not playing, so pressing up during
        // movement does nothing.
        if (myMove.tween == null)
            return;
        if (myMove.tween.IsPlaying())
            return;

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            myMove.Resume();
        }
    }

    void OnGUI()
    {
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;

        //INFORMATION
        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);

        Rect textRect = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);

        GUI.Label(textRect, infoText);
    }

	public void ShowInformation(string text)
	{
		infoText = text;
	}
}

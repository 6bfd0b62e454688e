using UnityEngine;

public class SteeringWheelControl : MonoBehaviour {
    public Texture2D wheelTexture;
    private Rect wheelPosition;
    public float wheelWidth = 150, wheelHeight = 150;
    // CarControl reads both: the wheel's angle gives the steer, and touches with x between 10 and
    // wheelSizeCon + 10 belong to the wheel, not to the pedals.
    public static float wheelAngle;
    public static float wheelSizeCon;
    private int wheelFinger = -1; // The touch that holds the wheel, -1 when none does.
    private float lastTouchAngle;
	// Use this for initialization
	void Start () {
        // Scaled from the 800x480 design as the pedals are.
        wheelWidth *= Screen.width / Menu.scrWidth;
        wheelHeight *= Screen.height / Menu.scrHeight;
        wheelSizeCon = wheelWidth;
        wheelAngle = 0;
        wheelPosition = new Rect(10f, Screen.height - wheelHeight - 10f, wheelWidth, wheelHeight);
	}
	// Update is called once per frame
	void Update () {
        foreach (Touch touch in Input.touches)
        {
            // Touch y counts from the bottom of the screen, so the wheel's centre is measured from
            // there; the angle is counter-clockwise positive, so turning right gives a positive steer.
            float touchAngle = Mathf.Atan2(touch.position.y - 10f - wheelHeight / 2, touch.position.x - 10f - wheelWidth / 2) * Mathf.Rad2Deg;
            if (touch.phase == TouchPhase.Began && touch.position.x > 10 && touch.position.x < 10 + wheelWidth && touch.position.y > 10 && touch.position.y < 10 + wheelHeight)
            {
                wheelFinger = touch.fingerId;
                lastTouchAngle = touchAngle;
            }
            if (touch.fingerId != wheelFinger)
            {
                continue;
            }
            if (touch.phase == TouchPhase.Moved)
            {
                // The wheel turns by the change in the touch's angle, held to one turn each way.
                wheelAngle = Mathf.Clamp(wheelAngle + Mathf.DeltaAngle(lastTouchAngle, touchAngle), -360, 360);
                lastTouchAngle = touchAngle;
            }
            if (touch.phase == TouchPhase.Ended)
            {
                wheelFinger = -1;
                wheelAngle = 0;
            }
        }
    }
    void OnGUI()
    {
        GUI.DrawTexture(wheelPosition, wheelTexture);
    }
}

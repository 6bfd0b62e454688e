/*
 * Keeps the camera behind a car with damped yaw and height, and lets a GUI button flip it to a
 * view from the front. Start scales the button to the screen and finds the car and the look-at
 * target by name. Each frame Update eases the camera's yaw toward the car's and its height toward
 * the car's height plus height, places it distance behind that yaw and aims it at the target. The
 * button toggles cameraState and negates rotationDamping, and Update reads both on the next frame.
 */
using UnityEngine;

public class CarCameraFollow : MonoBehaviour {
    public float distance = 6.57f;
    public float height = 3.35f;
    private float rotationDamping = 1.07f;
    public float heightDamping = 2f;
    public float zoomRatio = 0.5f;
    public Texture2D textureKamera;
    private Vector3 rotationVector;
    public GUIStyle gsCamera;
   

    Transform car;
    Transform KameraTakip;

    private bool cameraState=false; //Sürüş Yönünü göstermek için
    //Kamera posisyonu
    public float cCameraWidth = 70,cCameraHeight=70;
    private Rect cCameraPosition;
	// Use this for initialization
	void Start () {
        //Kamera Posisyonu
        cCameraWidth *= Screen.width / Menu.scrWidth;
        cCameraHeight *= Screen.height / Menu.scrHeight;
        cCameraPosition = new Rect(10, 10, cCameraWidth, cCameraHeight);
        car = GameObject.Find("Car").transform;
        KameraTakip = GameObject.Find("KameraTakip").transform;
        gsCamera.normal.background = textureKamera;
	}
	
	// Update is called once per frame
	void Update () {
        float wantedRotationAngle = car.eulerAngles.y;
        float wantedHeight = car.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        if (cameraState)//Sürüş Yönünü göstermek için
        {
            currentRotationAngle = car.eulerAngles.y + 180;
        }
        float currentHeight = transform.position.y;
        // Unity clamps LerpAngle's t to 0..1, so with positive damping the yaw closes about 1.07 ×
        // 0.016 ≈ 1.7% of the gap per frame at 60 fps; once the button makes the damping negative,
        // t is 0 and the yaw stays at the car's yaw plus 180.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = car.position;
        // Subtracting the rotated forward vector puts the camera distance units behind the chosen
        // yaw: at yaw 0 and distance 6.57 it sits at the car's z minus 6.57, and at yaw plus 180
        // it sits in front.
        transform.position -= currentRotation * Vector3.forward * distance;
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        transform.LookAt(KameraTakip);

	}
    void OnGUI()
    {
        // The empty label leaves only gsCamera's background texture on the button.
        if (GUI.Button(cCameraPosition, string.Empty, gsCamera))
        {
            rotationDamping = -rotationDamping;//Kamerayı Çevirmek için
            if (cameraState)//Sürüş Yönünü göstermek için
            {
                cameraState = false;
                 // Turns the camera half a turn about y, back from the reverse view.
                 transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y - 180, transform.eulerAngles.z);
            }
            else
            {
                cameraState = true;
                transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
            }
        }
        
    }
}

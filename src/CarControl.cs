using UnityEngine;

public class CarControl : MonoBehaviour {
    public Texture2D pGasTexture,pGasTextureO,pBrakeTexture,pBrakeTextureO;
    private Rect pGasPosition, pBrakePosition;
    public float pGasWidth = 70, pGasHeight = 170;
    public float pBrakeWidth = 105, pBrakeHeight = 70;
    public Texture2D vDTexture;
    private Rect vDPosition;
    public float vDWidth = 65, vDHeight = 140;
    public Texture2D vRTexture;
    private Rect vRPosition;
    public float vRWidth = 65, vRHeight = 140;
    //Aşağıda iki arka iki önde toplam dört tekerlek göstergesi var.
    WheelCollider frontWheel1, frontWheel2, rearWheel1, rearWheel2;
    GameObject frontW1, frontW2, backW1, backW2; //Bunlarin uzerinde transform degerleriyle oynayacagiz.
    float motor; //Motorun donus (ivmesi) degeri bu degere gore Z ekseninde ilerliyecegiz.
    public float steer; // Aracin yon acici bunu onlarin uzerinde irotation uygulayacagiz.
    public float brake;
    private float vState = 1;//Hareket yönü v:1:ileri -v:-1:geri

    public float wheelXrotation;
	// Use this for initialization
	void Start () {
        //4 collider Objectini aliyorum.
        frontWheel1 = GameObject.Find("fWC1").GetComponent<WheelCollider>();
        frontWheel2 = GameObject.Find("fWC2").GetComponent<WheelCollider>();
        rearWheel1 = GameObject.Find("rWC1").GetComponent<WheelCollider>();
        rearWheel2 = GameObject.Find("rWC2").GetComponent<WheelCollider>();
        //4 tekerlek Objectini aliyorum.
        frontW1 = GameObject.Find("fW1");
        frontW2 = GameObject.Find("fW2");
        backW1 = GameObject.Find("rW1");
        backW2 = GameObject.Find("rW2");

        //Pedallaın ekrana yerleşimini ve doğru gözükme bylumlerini aşağıdaki kodlarda kontrol ediyoruz.
        pGasWidth *= Screen.width / Menu.scrWidth;
        pGasHeight *= Screen.height / Menu.scrHeight;
        pBrakeWidth *= Screen.width / Menu.scrWidth;
        pBrakeHeight *= Screen.height / Menu.scrHeight;
        vDWidth *= Screen.width / Menu.scrWidth;
        vDHeight *= Screen.height / Menu.scrHeight;
        vRWidth *= Screen.width / Menu.scrWidth;
        vRHeight *= Screen.height / Menu.scrHeight;

        pGasPosition = new Rect(Screen.width - pGasWidth - 10f, Screen.height - pGasHeight - 10f, pGasWidth, pGasHeight);
        pBrakePosition = new Rect(Screen.width - pGasWidth - 20f - pBrakeWidth, Screen.height - pBrakeHeight - 10f, pBrakeWidth, pBrakeHeight);
        vDPosition = new Rect(Screen.width - vDWidth - 10f, Screen.height - vDHeight - pGasHeight-30f, vDWidth, vDHeight);
        vRPosition = new Rect(Screen.width - vRWidth - 10f, Screen.height - vRHeight - pGasHeight - 30f, vRWidth, vRHeight);
        //Pedal ve vites kodları bitiş
        
	}
	// Update is called once per frame
	void Update () {
        
        // The downward push grows with speed; at 20 m/s it is 200 force units.
        rigidbody.AddForce(-transform.up*rigidbody.velocity.magnitude*10);
        PedalControl(); //Account Pedals Functions and engine control

        // Dividing by 12 turns the steering wheel angle into the wheel steer angle, with the sign
        // flipped.
        steer = -(SteeringWheelControl.wheelAngle / 12);
        wheelXrotation += rearWheel1.rpm * 0.08f;
        // All four wheels get the same torque, and vState sets the direction: forward +40, reverse
        // -40 at full throttle.
        rearWheel1.motorTorque = 40*vState*motor;
        rearWheel2.motorTorque = 40 * vState * motor;
        frontWheel1.motorTorque = 40 * vState * motor;
        frontWheel2.motorTorque = 40 * vState * motor;

        frontWheel1.steerAngle = steer;
        frontWheel2.steerAngle = steer;

        rearWheel1.brakeTorque = 120 * brake;
        rearWheel2.brakeTorque = 120 * brake;
        // After the game ends, a fixed 60 replaces the pedal brake so the car comes to a stop.
        if (GameControl.EndGameState)
        {
            rearWheel1.brakeTorque = 60;
            rearWheel2.brakeTorque = 60;
        }
        //Ön ve arka frenler sıfır durumunda ve oyun bitmemişkenyavaşlatma 35 olarak ekliyorum.
        if (motor == 0 && brake == 0 && !GameControl.EndGameState)
        {
            rearWheel1.brakeTorque = 35;
            rearWheel2.brakeTorque = 35;
        }

        frontW1.transform.localRotation = Quaternion.Euler(wheelXrotation, steer, 0);
        frontW2.transform.localRotation = Quaternion.Euler(wheelXrotation, steer, 0);
        backW1.transform.localRotation = Quaternion.Euler(wheelXrotation, 0, 0);
        backW2.transform.localRotation = Quaternion.Euler(wheelXrotation, 0, 0);
        //Aracın Arka İşıklarinin kontrolu
        if (brake > 0.1f || brake < -0.1f)
        {
            GameObject.Find("ArkaLamba1").transform.light.intensity = 8;
            GameObject.Find("ArkaLamba2").transform.light.intensity = 8;
        }
        else
        {
            GameObject.Find("ArkaLamba1").transform.light.intensity = 0;
            GameObject.Find("ArkaLamba2").transform.light.intensity = 0;
        }
        ///Aracın Arka İşıklarinin kontrolu bitiş
        /// Aracın içindeki motor sese göre olan pitch değerleri
        transform.audio.pitch = (rigidbody.velocity.magnitude * 0.28f + 3) * 0.15f;
        //Motorun bitiş değeri
	}

    void PedalControl()
    {
        bool pedalsCleared = false;
        foreach (Touch touch in Input.touches)
        {
            if (!GameControl.EndGameState){
                // The first touch of the frame outside the steering wheel's held strip clears both
                // pedals, once; the checks below then set them again. The pedals therefore reflect
                // only the touches in the current frame.
                if (!pedalsCleared && !(touch.position.x > 10 && touch.position.x < SteeringWheelControl.wheelSizeCon + 10 && (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)))
                {
                    motor = 0;
                    brake = 0;
                    pedalsCleared = true;
                }
                //Pedalları idare etme kodları gaz pedalı iki durgulu bir işlmeye sahiptir
                //Gaz pedalı
                if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
                {
                    // Touch y counts from the bottom of the screen, while GUI Rect y counts from
                    // the top; these bounds mirror the pedal rectangles drawn from the bottom.
                    if (touch.position.x > Screen.width - 10 - pGasWidth)
                    {
                        if (touch.position.x < Screen.width - 10)
                        {
                            if (touch.position.y > 10)
                            {
                                if (touch.position.y < 10 + pGasHeight)
                                {
                                    motor = 1;
                                }
                            }
                        }
                    }
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    // The release area starts at the screen edge minus pGasWidth, which is 10 px
                    // narrower than the press area.
                    if (touch.position.x > Screen.width - pGasWidth)
                    {
                        if (touch.position.x < Screen.width - 10)
                        {
                            if (touch.position.y > 10)
                            {
                                if (touch.position.y < 10 + pGasHeight)
                                {
                                    motor = 0;
                                }
                            }
                        }
                    }
                }
                //Gaz pedalı bitiş
                //Fren pedalı
                if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
                {
                    // Like the gas pedal's, these bounds mirror the brake rectangle drawn from the
                    // bottom.
                    if (touch.position.x > Screen.width - 20 - pGasWidth - pBrakeWidth)
                    {
                        if (touch.position.x < Screen.width - 10 - pGasWidth && touch.position.y > 10 && touch.position.y < 10 + pBrakeHeight)
                        {
                            brake = 1;
                        }
                    }
                }

                if (touch.phase == TouchPhase.Ended)
                {
                    if (touch.position.x > Screen.width - 20 - pGasWidth - pBrakeWidth)
                    {
                        if (touch.position.x < Screen.width - 10 - pGasWidth)
                        {
                            brake = 0;
                        }
                    }
                }
                //Fren pedalı bitiş
            
                //Vites kodları
                if (touch.phase == TouchPhase.Began)
                {
                    if (touch.position.x > Screen.width - 10 - vDWidth)
                    {
                        if (touch.position.x < Screen.width - 10)
                        {
                            if (touch.position.y > (pGasHeight + 30))
                            {
                                if (touch.position.y < (pGasHeight + vDHeight + 30))
                                {
                                    
                                    if (vState == -1)
                                    {
                                        vState = 1;
                                    }
                                    else
                                    {
                                        vState = -1;
                                    }
                                    // Each shift applies a brake pulse of 80, which the brake
                                    // assignments in Update overwrite on the next frame.
                                    rearWheel1.brakeTorque = 80;
                                    rearWheel2.brakeTorque = 80;
                                }
                            }
                        }
                    }
                }
                //Vites kodları bitiş
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Only objects named exactly "Barriar" or "E" end the run as a failure.
        if ((col.gameObject.name == "Barriar") || (col.gameObject.name == "E")) //"E" isim verilmesinin sebebi scene içindeki binalar ptototype binalar olduğu için bu bütün binaibi kapsayacak isimdir.
        {
            // The sound is not restarted while it is already playing, so repeated contacts do not
            // stack it.
            if (!GameObject.Find("CrashSound").transform.audio.isPlaying)
            {
                GameObject.Find("CrashSound").transform.audio.Play();
            }
            motor = 0;
            GameControl.EndGameState = true;
            GameControl.IsComplete = false;
        }
    }
    void OnGUI()
    {
        // Only exact 0 or 1 draws a pedal; the code above sets only those values.
        if (motor == 1)
        {
            GUI.DrawTexture(pGasPosition, pGasTexture);
        }
        if (motor == 0)
        {
            GUI.DrawTexture(pGasPosition, pGasTextureO);
        }
        if (brake == 1)
        {
            GUI.DrawTexture(pBrakePosition, pBrakeTexture);
        }
        if (brake == 0)
        {
            GUI.DrawTexture(pBrakePosition, pBrakeTextureO);
        }
        if (vState == 1)
        {
            GUI.DrawTexture(vDPosition, vDTexture);
        }
        else
        {
            GUI.DrawTexture(vRPosition, vRTexture);
        }
    }
}

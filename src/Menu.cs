/*
 * Runs the main menu. Start sizes fonts from the screen width, writes an integer for each level
 * number to PlayerPrefs and stacks five rectangles down the left side. OnGUI draws a title label
 * and four buttons: Start loads the scene named "Level", Rate and More Games open store links, and
 * Quit exits. Escape also quits. The static scrWidth and scrHeight give the 800×480 reference
 * layout that the other scripts scale against.
 */
using UnityEngine;

public class menu : MonoBehaviour {
	
    private Rect leftPosition1,leftPosition2,leftPosition3,leftPosition4,leftPosition5;
    private float startWidth = 300f;
    private float startHeight = 80f;
    public GUIStyle gsButton;

    public Texture t1;
    public GUIStyle lblStyle;
    public Texture2D t2;
    // Use this for initialization
    //Bu oyun 800x480 boyutlarında android için tasarlanmıştır bu rakamları çözünürlüğünüze göre ayarlamanız çok sıkıntı yaratmayacaktır.
    public static float scrWidth = 800, scrHeight = 480;
    /// <summary>
    /// Start writes the level values under the plain number keys "1" to "24" each time it runs,
    /// replacing what was stored. Level reads separate keys ending in "d".
    /// </summary>
    void Start()
    {
        //Butonların fontunu telefonun ekran boyutuna göre ayarlamak kullanışlı olughundan koda ekliyorum.
        gsButton.fontSize = Screen.width / 25;
        lblStyle.fontSize = Screen.width / 25;
        //Levelların derecelendirmeleri

        PlayerPrefs.SetInt("1", 50);
        PlayerPrefs.SetInt("2", 50);
        PlayerPrefs.SetInt("3", 50);
        PlayerPrefs.SetInt("4", 50);
        PlayerPrefs.SetInt("5", 55);
        PlayerPrefs.SetInt("6", 60);
        PlayerPrefs.SetInt("7", 70);
        PlayerPrefs.SetInt("8", 70);
        PlayerPrefs.SetInt("9", 75);
        PlayerPrefs.SetInt("10", 80);
        PlayerPrefs.SetInt("11", 85);
        PlayerPrefs.SetInt("12", 85);
        PlayerPrefs.SetInt("13", 95);
        PlayerPrefs.SetInt("14", 50);
        PlayerPrefs.SetInt("15", 75);
        PlayerPrefs.SetInt("16", 60);
        PlayerPrefs.SetInt("17", 75);
        PlayerPrefs.SetInt("18", 85);
        PlayerPrefs.SetInt("19", 80);
        PlayerPrefs.SetInt("20", 80);
        PlayerPrefs.SetInt("21", 80);
        PlayerPrefs.SetInt("22", 90);
        PlayerPrefs.SetInt("22", 80);
        PlayerPrefs.SetInt("23", 90);
        PlayerPrefs.SetInt("24", 100);

        // Scaled on each axis against the 800×480 reference, as the other scripts do.
        startWidth *= Screen.width / scrWidth;
        startHeight *= Screen.height / scrHeight;
        // At 800×480 with startHeight 80, the tops are 40, 125, 210, 295 and 380. Each step is 85
        // px, so the 80 px rows have 5 px gaps and the last ends at 460.
        leftPosition1 = new Rect(20f, 40+Screen.height/2 - 3f * startHeight,startWidth,startHeight);
        leftPosition2 = new Rect(20f, 40+Screen.height/2 - 2f * startHeight+5f,startWidth,startHeight);
        leftPosition3 = new Rect(20f, 40+Screen.height/2 - 1f * startHeight+10f,startWidth,startHeight);
        leftPosition4 = new Rect(20f, 40+Screen.height/2 + 15, startWidth, startHeight);
        leftPosition5 = new Rect(20f, 40+Screen.height/2 + 20 + startHeight, startWidth, startHeight);
        lblStyle.normal.background = t2;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
	}

    void OnGUI()
    {
        GUI.Label(leftPosition1, "SPORT CAR DRIFT", gsButton);
        if (GUI.Button(leftPosition2,"Start",lblStyle))
        {
            // This loads the scene by name, while Level loads levels by build index.
            Application.LoadLevel("Level");
        }
        if (GUI.Button(leftPosition3, "Rate",lblStyle))
        {
            Application.OpenURL("market://details?id=com.example.app");
        }
        if (GUI.Button(leftPosition4, "More Games",lblStyle))
        {
            Application.OpenURL("market://developer?id=Example+Studio");
        }
        if (GUI.Button(leftPosition5,"Quit",lblStyle))
        {
            Application.Quit();
        }
        
      
    }
}

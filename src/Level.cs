/*
 * Shows the level select screen with a grid of 24 level buttons, a home button and progress
 * labels. Start scales the sizes to the screen, styles the buttons, opens level 1 the first time
 * and lays out the grid. OnGUI reads each level's PlayerPrefs key, the level number followed by
 * "d", to decide how that button is drawn and whether pressing it starts the level. Starting a
 * level stores its number in GameControl.currentLevel, which the labels also show.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	
    public Texture2D texture1Star,texture2Star,texture3Star,textureLocked,textureOpen,textureHome;
    public Font fontPricedown;
    public GUIStyle gs1Star,gs2Star,gs3Star,gsLocked,gsOpen,gsHome;
    private Rect homePosition;
    private Rect[] position;
    
    int levelSay = 24; //oyundaki toplam bölüm sayısı.
    /// <summary>
    /// The grid has six buttons per row, so the 24 levels fill four rows.
    /// </summary>
    int levelSayMod = 6;//oyundaki menü butonlarının arasmı (ör:0,6,12,18).
    public float width = 120f, height = 120f;
    //Right Label
    private float startWidth = 150f;
    private float startHeight = 80f;
    public static Rect rightPosition1;
    public static Rect rightPosition2;
    public static Rect rightPosition3;
    public static Rect rightPosition4;

    public GUIStyle lblStyle;
    // Use this for initialization
	void Start () {
        startWidth *= Screen.width / menu.scrWidth;
        startHeight *= Screen.height / menu.scrHeight;
       
        // Screen.width / 3 is integer division, so at 800 wide the x is 266 × 2.4 = 638.4. At 480
        // high with startHeight 80, the label tops are 80, 164, 248 and 332: each sits 4 px below
        // the bottom of the one above.
        rightPosition1 = new Rect(Screen.width/3*2.4f, Screen.height / 2 - 2f * startHeight,startWidth,startHeight);
        rightPosition2 = new Rect(Screen.width / 3 * 2.4f, Screen.height / 2 - 1f * startHeight + 4,startWidth,startHeight);
        rightPosition3 = new Rect(Screen.width / 3 * 2.4f, Screen.height / 2 + 8, startWidth, startHeight);
        rightPosition4 = new Rect(Screen.width / 3 * 2.4f, Screen.height / 2 + 1*startHeight + 12, startWidth, startHeight);
       
        position = new Rect[levelSay];
        gs1Star.normal.background = texture1Star;
        gs1Star.font = fontPricedown;
        // This is integer division, so at 800 wide the font size is 22.
        gs1Star.fontSize = Screen.width/35;
        gs1Star.normal.textColor = Color.white;
        gs1Star.alignment = TextAnchor.MiddleCenter;

        gs2Star.normal.background = texture2Star;
        gs2Star.font = fontPricedown;
        gs2Star.fontSize = Screen.width / 35;
        gs2Star.normal.textColor = Color.white;
        gs2Star.alignment = TextAnchor.MiddleCenter;
        gs3Star.normal.background = texture3Star;
        gs3Star.font = fontPricedown;
        gs3Star.fontSize = Screen.width / 35;
        gs3Star.normal.textColor = Color.white;
        gs3Star.alignment = TextAnchor.MiddleCenter;

        gsLocked.normal.background = textureLocked;

        gsOpen.normal.background = textureOpen;
        gsOpen.font = fontPricedown;
        gsOpen.fontSize = Screen.width / 35;
        gsOpen.normal.textColor = Color.white;
        gsOpen.alignment = TextAnchor.MiddleCenter;

        gsHome.normal.background = textureHome;

        width *= Screen.width / menu.scrWidth;
        height *= Screen.height / menu.scrHeight;
        // A missing key reads as 0, the locked state, so level 1 is set to 4, the open state, only
        // while it still reads 0.
        if (PlayerPrefs.GetInt("1d", 0) == 0)
        {
            //Level butonları joystick için ilk sefer 1(scene) rakamı Open olarak ayarlanır kullanıcı sonraki scenelere erişmek için
            //ilk sceneyi görmeli ve braine playerprefs ile Open moduna geçmeli,oyun bittiğinde bunları değiştirebilir.Oyun tamamen levellarda ilerlemeli temel işlem bu.
            PlayerPrefs.SetInt("1d", 4);
        }
        homePosition = new Rect(width / 2, 25, 2 * width, height);
       
        int kacinci = 0;
        // kacinci goes up at the start of each row, so the first row already uses 1. With width
        // and height at 120: i = 7 gives column 1, x = 1 × (120 + 2 + 20) + 60 = 202, and row 2, y
        // = 140 × 2 + 40 = 320.
        for (int i = 0; i < levelSay; i++)
        {
            
            if (i % levelSayMod == 0)
                kacinci++;
            position[i] = new Rect((i % levelSayMod) * (width + 2f + height/6) + width / 2, (height + height/6) * kacinci +40, width, height);
           
        }
        lblStyle.fontSize = Screen.height / 30;
        lblStyle.normal.textColor = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
	}

    void OnGUI()
    {
        if (GUI.Button(homePosition, string.Empty, gsHome))
        {
            Application.LoadLevel(0);
        }

        for (int i = 0; i < levelSay; i++)
        {
            // At most one of the five checks matches, so each level draws one button. Value 0
            // draws an inert locked button, 1 to 3 and 4 pick the star and open styles and load
            // the level, and any other value draws nothing.
            if(PlayerPrefs.GetInt(i+1+"d",0)==0)
            if (GUI.Button(position[i], string.Empty, gsLocked))
            {
            }
            if(PlayerPrefs.GetInt(i+1+"d",0)==1)
            if (GUI.Button(position[i], (i + 1) + string.Empty, gs1Star))
            {
                 GameControl.currentLevel = i + 1;
                 // The scene's build index is the level number plus one, so level 1 loads scene 2.
                 Application.LoadLevel(i + 2);
            }
            if(PlayerPrefs.GetInt(i+1+"d",0)==2)
            if (GUI.Button(position[i], (i + 1) + string.Empty, gs2Star))
            {
                GameControl.currentLevel = i + 1;
                Application.LoadLevel(i + 2);
            }
            if(PlayerPrefs.GetInt(i+1+"d",0)==3)
            if (GUI.Button(position[i], (i + 1) + string.Empty, gs3Star))
            {
                GameControl.currentLevel = i + 1;
                Application.LoadLevel(i + 2);
            }
            if (PlayerPrefs.GetInt(i + 1 + "d", 0) == 4)
                if (GUI.Button(position[i], (i + 1) + string.Empty, gsOpen))
                {
                    GameControl.currentLevel = i + 1;
                    Application.LoadLevel(i + 2);
                }
        }
        GUI.Label(rightPosition1, "Complete Level : " + GameControl.currentLevel,lblStyle);
        // Both counts come from currentLevel: after starting level 5, the labels read 5, 19 and 6.
        GUI.Label(rightPosition2, "UnComplote Level :" + (levelSay-GameControl.currentLevel),lblStyle);
        GUI.Label(rightPosition3, "Next Level: " + (GameControl.currentLevel+1),lblStyle);
      }
}

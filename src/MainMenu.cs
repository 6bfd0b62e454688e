/*
 * Main menu with start, rate, sound and quit buttons stacked in one column. Its static fields are
 * read by the other scenes: scrWidth and scrHeight set the 800x480 reference that every layout
 * scales from, and soundState decides the volume GameControl applies. Start also writes the time
 * limit, in seconds, for each of the 70 levels into PlayerPrefs.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	/// <summary>
	/// Static so the toggle survives scene loads; GameControl reads it in its Start.
	/// </summary>
	public static bool soundState =true;
	
	public static float scrWidth =800f;
	public static float scrHeight =480f;
	
	public float startWidth;
	public float startHeight; 
	Rect startPosition; 
	
	public float rateWidth;
	public float rateHeight; 
	Rect ratePosition;
	
	/// <summary>
	/// Initialized from the static state each time the menu loads, so the label matches a choice
	/// made earlier.
	/// </summary>
	string soundButtonName = soundState ? "Sound:On" : "Sound:Off";
	public float soundWidth; 
	public float soundHeight;	
	Rect soundPosition;
	
	public float quitWidth;
	public float quitHeight;
	Rect quitPosition;
	
	public GUIStyle gsButton;

	
	void Start () {
		
		// Text scales with screen height, e.g. 480 pixels gives size 32.
		gsButton.fontSize = Screen.height/15;
				
		// These keys are rewritten on every menu start, so the limits always come from here;
		// GameControl reads key "<level>" and falls back to 50.
		PlayerPrefs.SetInt("1",50);
		PlayerPrefs.SetInt("2",50);
		PlayerPrefs.SetInt("3",50);
		PlayerPrefs.SetInt("4",50);
		PlayerPrefs.SetInt("5",55);
		PlayerPrefs.SetInt("6",60);
		PlayerPrefs.SetInt("7",70);
		PlayerPrefs.SetInt("8",70);
		PlayerPrefs.SetInt("9",75);
		PlayerPrefs.SetInt("10",80);
		PlayerPrefs.SetInt("11",85);
		PlayerPrefs.SetInt("12",85);
		PlayerPrefs.SetInt("13",95);
		PlayerPrefs.SetInt("14",50);
		PlayerPrefs.SetInt("15",75);
		PlayerPrefs.SetInt("16",60);
		PlayerPrefs.SetInt("17",75);
		PlayerPrefs.SetInt("18",85);
		PlayerPrefs.SetInt("19",80);
		PlayerPrefs.SetInt("20",80);
		PlayerPrefs.SetInt("21",80);
		PlayerPrefs.SetInt("22",90);
		PlayerPrefs.SetInt("23",90);
		PlayerPrefs.SetInt("24",100);
		PlayerPrefs.SetInt("25",80);
		PlayerPrefs.SetInt("26",80);
		PlayerPrefs.SetInt("27",100);
		PlayerPrefs.SetInt("28",100);
		PlayerPrefs.SetInt("29",110);
		PlayerPrefs.SetInt("30",150);
		PlayerPrefs.SetInt("31",150);
		PlayerPrefs.SetInt("32",150);
		PlayerPrefs.SetInt("33",150);
		PlayerPrefs.SetInt("34",150);
		PlayerPrefs.SetInt("35",150);
		PlayerPrefs.SetInt("36",150);
		PlayerPrefs.SetInt("37",150);
		PlayerPrefs.SetInt("38",150);
		PlayerPrefs.SetInt("39",150);
		PlayerPrefs.SetInt("40",150);				
		PlayerPrefs.SetInt("41",50);
		PlayerPrefs.SetInt("42",50);
		PlayerPrefs.SetInt("43",50);
		PlayerPrefs.SetInt("44",50);
		PlayerPrefs.SetInt("45",55);
		PlayerPrefs.SetInt("46",60);
		PlayerPrefs.SetInt("47",70);
		PlayerPrefs.SetInt("48",70);
		PlayerPrefs.SetInt("49",75);
		PlayerPrefs.SetInt("50",80);
		PlayerPrefs.SetInt("51",85);
		PlayerPrefs.SetInt("52",85);
		PlayerPrefs.SetInt("53",95);
		PlayerPrefs.SetInt("54",50);
		PlayerPrefs.SetInt("55",75);
		PlayerPrefs.SetInt("56",60);
		PlayerPrefs.SetInt("57",75);
		PlayerPrefs.SetInt("58",85);
		PlayerPrefs.SetInt("59",80);
		PlayerPrefs.SetInt("60",80);
		PlayerPrefs.SetInt("61",80);
		PlayerPrefs.SetInt("62",90);
		PlayerPrefs.SetInt("63",80);
		PlayerPrefs.SetInt("64",100);
		PlayerPrefs.SetInt("65",80);
		PlayerPrefs.SetInt("66",80);
		PlayerPrefs.SetInt("67",100);
		PlayerPrefs.SetInt("68",100);
		PlayerPrefs.SetInt("69",110);
		PlayerPrefs.SetInt("70",150);
		
		// x is Screen.width/3*2.1 with integer division first, e.g. 266*2.1 = 558.6 on an 800 wide
		// screen; the rows below step down by button height plus a few pixels.
		startWidth = startWidth*Screen.width/scrWidth; 
		startHeight = startHeight*Screen.height/scrHeight;
			startPosition = new Rect(Screen.width/3*2.1f,40+Screen.height/2-2*startHeight ,startWidth,startHeight);
		
		rateWidth = rateWidth*Screen.width/scrWidth; 
		rateHeight = rateHeight*Screen.height/scrHeight;
			ratePosition = new Rect(Screen.width/3*2.1f,40+Screen.height/2-1*rateHeight+4 ,rateWidth,rateHeight);
		
		soundWidth = soundWidth*Screen.width/scrWidth; 
		soundHeight = soundHeight*Screen.height/scrHeight;
			soundPosition = new Rect(Screen.width/3*2.1f,40+Screen.height/2+8 ,soundWidth,soundHeight);
		
		quitWidth = quitWidth*Screen.width/scrWidth; 
		quitHeight = quitHeight*Screen.height/scrHeight;
			quitPosition = new Rect(Screen.width/3*2.1f,40+Screen.height/2+quitHeight+12 ,quitWidth,quitHeight);
	}
	
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			// Escape on the menu quits the application.
			Application.Quit();
		}			
	}
		
	void OnGUI(){   	
		if(GUI.Button(startPosition,"Start",gsButton)){      
			// Scene 1 is the level list.
			Application.LoadLevel(1);
		}
		if(GUI.Button(ratePosition,"Rate",gsButton)){      
			
			Application.OpenURL("market://details?id=com.valdelor.desertcarpark");
			
		}
		if(GUI.Button(soundPosition,soundButtonName,gsButton)){
			
			// Flips the shared flag, then refreshes the label to match.
			if(soundState){
				soundState =false;
			}else{
				soundState =true;
			}
			
			if(soundState){
				soundButtonName="Sound:On";
			}else{
				soundButtonName ="Sound:Off";
			}
		}
		if(GUI.Button(quitPosition,"Quit",gsButton)){     
			Application.Quit();
		}
	}
}

/*
 * Draws the list for levels 1 to 40 as a ten-column grid under a home button, using each level's
 * saved "<n>d" value to pick a locked, open or star style. Clicking an unlocked level stores its
 * number in GameControl.currentLevel and loads scene n+1; Escape and the home button go back to
 * scene 0.
 */
using UnityEngine;

public class Levels : MonoBehaviour {
	public float width = 70; 
	public float height = 70; 		
	Rect[] position = new Rect[40];	
	float reklamBelirmeAni=0;
	bool reklamDurumu  =false;
	
	public Texture2D texture1Star;
	public Texture2D texture2Star;
	public Texture2D texture3Star;
	public Texture2D textureLocked;
	public Texture2D textureOpen;
	public Texture2D textureHome;
	
	public Font fontPricedown;
	public GUIStyle gs1Star;
	public GUIStyle gs2Star;
	public GUIStyle gs3Star;
	public GUIStyle gsLocked;
	public GUIStyle gsOpen;
	public GUIStyle gsHome;
	
	Rect homePosition;
	void Start () { 	
		
		gs1Star.normal.background = texture1Star;
		gs1Star.font = fontPricedown;
		gs1Star.fontSize = 25;
		gs1Star.normal.textColor = Color.white;
		gs1Star.alignment = TextAnchor.MiddleCenter;
		
		gs2Star.normal.background = texture2Star;
		gs2Star.font = fontPricedown;
		gs2Star.fontSize = 25;
		gs2Star.normal.textColor = Color.white;
		gs2Star.alignment = TextAnchor.MiddleCenter;
		
		gs3Star.normal.background = texture3Star;
		gs3Star.font = fontPricedown;
		gs3Star.fontSize = 25;
		gs3Star.normal.textColor = Color.white;
		gs3Star.alignment = TextAnchor.MiddleCenter;
		
		gsLocked.normal.background = textureLocked;
		
		gsOpen.normal.background = textureOpen;
		gsOpen.font = fontPricedown;
		gsOpen.fontSize = 25;
		gsOpen.normal.textColor = Color.white;
		gsOpen.alignment = TextAnchor.MiddleCenter;
		
		gsHome.normal.background = textureHome;
		
		
		width = width*Screen.width/Menu.scrWidth;
		height = height*Screen.height/Menu.scrHeight;
		
		// Level 1 is opened on first run so there is always something to play.
		if(PlayerPrefs.GetInt("1d",0)==0){
			PlayerPrefs.SetInt("1d",4);
		}
		
		homePosition =new Rect(width/2,25,width,height);
				
		// j counts rows from 1, so the first row sits one button height plus 2 below the home
		// button at y 25; e.g. i = 13 lands at column index 3 of row 2.
		int j=0;
		int i=0;		
		while(i < 40){
			if(i%10 == 0)
				j++;
			position[i] = new Rect((i%10)*(width+2)+width/2 ,(height+2)*j+25,width,height);
			i++;
		}
	}
	
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel(0);
		}	
	}
	
	void OnGUI(){
		
		if(GUI.Button(homePosition,"",gsHome)){	
			Application.LoadLevel(0);					
		}
		
		for(int i=0; i<40; i++){
			// Locked buttons are drawn but do nothing when clicked; a stored value outside 0 to 4
			// draws no button for that cell.
			if( PlayerPrefs.GetInt((i+1)+"d",0)==0 && GUI.Button(position[i], "",gsLocked)){
			}
			if( PlayerPrefs.GetInt((i+1)+"d",0)==1 && GUI.Button(position[i], (i+1)+"",gs1Star)){
				GameControl.currentLevel = i+1; 
				Application.LoadLevel(i+2);
			}	
			if( PlayerPrefs.GetInt((i+1)+"d",0)==2 && GUI.Button(position[i], (i+1)+"",gs2Star)){	
				GameControl.currentLevel = i+1;
				Application.LoadLevel(i+2);
			}
			if( PlayerPrefs.GetInt((i+1)+"d",0)==3 && GUI.Button(position[i], (i+1)+"",gs3Star)){
				GameControl.currentLevel = i+1;
				Application.LoadLevel(i+2);
			}
			if( PlayerPrefs.GetInt((i+1)+"d",0)==4 && GUI.Button(position[i], (i+1)+"",gsOpen)){
				GameControl.currentLevel = i+1;
				Application.LoadLevel(i+2);
			}
		}		
	}
}

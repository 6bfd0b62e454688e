/*
 * Runs one parking level: a countdown read from saved preferences, a check each frame for whether
 * the car has stopped on the park spot, and an end panel with a star rating and navigation
 * buttons. Start scales every GUI rectangle from the 800x480 reference in Menu. Update counts down
 * and calls FinishControl. OnGUI draws the timer and, once EndGameState is set, the panel and a
 * one-time progress save. The static flags outlive scene loads, so Start has to reset them for
 * each new level.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {	
	/// <summary>
	/// Static and shared; it is set by a time-out in Update or a win in FinishControl, and it
	/// freezes the countdown.
	/// </summary>
	public static bool EndGameState = false;
	public static bool IsComplete; 
	/// <summary>
	/// One-based level number; level n lives in scene n+1, with scene 0 the main menu and scene 1
	/// the level list.
	/// </summary>
	public static int currentLevel = 2;
	/// <summary>
	/// Set after the first progress save, so OnGUI writes preferences only once per scene load.
	/// </summary>
	bool StateNext =false;
	/// <summary>
	/// Largest X and Z distance, in world units, between car and park spot that still counts as
	/// parked.
	/// </summary>
	public float  proxDegree=0.8f;
	
	public static bool ReklamLoad =false;
	static int reklamCount=0;
	public static int reklamCountNew=0;
	bool reklamContEs =false;
	static bool bannerLoadCont;
		
	
	public float timeWidth = 70;
	public float timeHeight = 70;
	public float homeWidth = 80;
	public float homeHeight = 80;
	public float restartWidth = 80;
	public float restartHeight = 80; 
	public float nextWidth = 80; 
	public float nextHeight = 80; 
	public float levelsWidth = 80;
	public float levelsHeight = 80;
	float egBackgroundWidth = 360;
	float egBackgroundHeight = 230;
	public float starWidth = 129;
	public float starHeight = 40;
	
	public Texture2D textureTime;
	public Texture2D textureStar1;
	public Texture2D textureStar2;
	public Texture2D textureStar3;
	public Texture2D textureHome;
	public Texture2D textureLevels;
	public Texture2D textureNext; 
	public Texture2D textureRestart;
	public Texture2D textureMore;	
	public Font fontPricedown;
	public GUIStyle gsTime;
	public GUIStyle gsHome;
	public GUIStyle gsRestart;
	public GUIStyle gsNext;
	public GUIStyle gsLevels;
	public GUIStyle gsStar1;
	public GUIStyle gsStar2;
	public GUIStyle gsStar3;
	public GUIStyle gsTry;
	public Texture2D egBackgroundTexture;
	public GUIStyle gsMore;
	Rect morePosition;
	
	Rect homePosition;
	Rect restartPosition;
	Rect nextPosition;
	Rect levelsPosition;
	Rect egBackgroundPosition;
	Rect starPosition;
				
	
	Transform car;
	Transform park;
		
	
	float startTime;
	int rTime;
	int topTime;
	float timer; 
	Rect timePosition; 
	
	void GuiStyleConfig(){
		gsTime.normal.background = textureTime;
		gsTime.fontSize = 45;
		gsTime.font = fontPricedown;
		gsTime.alignment = TextAnchor.MiddleCenter;
		gsTime.normal.textColor = Color.white;
		
		gsHome.normal.background = textureHome;
		gsRestart.normal.background = textureRestart;
		gsLevels.normal.background = textureLevels;
		gsNext.normal.background = textureNext;
		gsStar1.normal.background = textureStar1;
		gsStar2.normal.background = textureStar2;
		gsStar3.normal.background = textureStar3;		
		
		gsTry.font = fontPricedown;
		gsTry.alignment = TextAnchor.MiddleCenter;
		gsTry.normal.textColor = Color.white;
		gsTry.fontSize = 60;
		
		gsMore.normal.background = textureMore;
	}
	void Start () {
		reklamContEs = false;
		
		car = GameObject.Find("Car").transform;
		park = GameObject.Find("Park").transform;
		
		GuiStyleConfig();		
		
		try{
			if(!bannerLoadCont){
				bannerLoadCont=true;
			}
		}catch{}
		
		// Menu.soundState is static, so the choice made on the main menu carries into every level.
		if(Menu.soundState){
			GameObject.Find("Car").transform.audio.volume=1f;
			GameObject.Find("CrashSound").transform.audio.volume=1f;
		}else{
			GameObject.Find("Car").transform.audio.volume=0f;
			GameObject.Find("CrashSound").transform.audio.volume=0f;
		}
					
		EndGameState =false;
		IsComplete =false;
				
		startTime = Time.time;
		// The time limit in seconds is stored under the plain level number, e.g. key "5"; 50 is
		// used if nothing was saved.
		topTime = PlayerPrefs.GetInt(currentLevel+"",50);												
		
		// Sizes are authored for an 800x480 screen and scaled per axis, e.g. a 70 wide timer
		// becomes 140 on a 1600 wide display.
		timeWidth = timeWidth*Screen.width/Menu.scrWidth;
		timeHeight = timeHeight*Screen.height/Menu.scrHeight;
		timePosition = new Rect(Screen.width-timeWidth-10,10,timeWidth,timeHeight);

		homeWidth = homeWidth*Screen.width/Menu.scrWidth; 
		homeHeight = homeHeight*Screen.height/Menu.scrHeight;
		nextWidth = nextWidth*Screen.width/Menu.scrWidth; 
		nextHeight = nextHeight*Screen.height/Menu.scrHeight;
		restartWidth = restartWidth*Screen.width/Menu.scrWidth; 
		restartHeight = restartHeight*Screen.height/Menu.scrHeight;		
		levelsWidth = levelsWidth*Screen.width/Menu.scrWidth; 
		levelsHeight = levelsHeight*Screen.height/Menu.scrHeight;		
		
		egBackgroundWidth = egBackgroundWidth*Screen.width/Menu.scrWidth; 
		egBackgroundHeight = egBackgroundHeight*Screen.height/Menu.scrHeight;
		
		starWidth = starWidth*Screen.width/Menu.scrWidth; 
		starHeight = starHeight*Screen.height/Menu.scrHeight;
				
		// Home, levels, restart and next sit in one row centred on the screen, left to right, each
		// 3 pixels after the previous one, with their top edge at mid-height.
		homePosition =new Rect(Screen.width/2-(homeWidth+restartWidth+nextWidth+levelsWidth)/2 ,Screen.height/2,homeWidth,homeHeight);		
		levelsPosition = new Rect(Screen.width/2-(homeWidth+restartWidth+nextWidth+levelsWidth)/2+homeWidth+3,Screen.height/2,levelsWidth,levelsHeight);
		restartPosition =new Rect(Screen.width/2-(homeWidth+restartWidth+nextWidth+levelsWidth)/2+homeWidth+levelsWidth+6,Screen.height/2,restartWidth,restartHeight);
		nextPosition = new Rect(Screen.width/2-(homeWidth+restartWidth+nextWidth+levelsWidth)/2+homeWidth+restartWidth+levelsWidth+9 ,Screen.height/2,nextWidth,nextHeight);		

		egBackgroundPosition = new Rect(Screen.width/2-egBackgroundWidth/2+5,Screen.height/2-egBackgroundHeight/2-homeWidth,egBackgroundWidth,egBackgroundHeight+2*homeWidth);
		starPosition =new Rect(Screen.width/2-starWidth/2, Screen.height/2-1.7f*starHeight,starWidth,starHeight);

		
		morePosition = new Rect(Screen.width/2-(homeWidth+restartWidth+nextWidth+levelsWidth)/2,Screen.height/2+homeWidth-9,homeWidth*4+9,homeHeight);
	}
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel(1);
		}
			
		timer += Time.deltaTime;
			
		if(!EndGameState){						
			// Whole seconds left; once EndGameState is set this stops updating, so the panel keeps
			// the time at the finish.
			rTime = topTime -(int)(Time.time-startTime);
		}
		
		if(rTime < 0){
			EndGameState = true;
			IsComplete = false;
			rTime=0;			
		}
		
		FinishControl();
	}
	/// <summary>
	/// Beyond the X/Z check, a win also needs the car's speed under 1 and more than 3 seconds gone
	/// since the start, so a car that rolls across the spot early doesn't count.
	/// </summary>
	void FinishControl(){		
		float disX = Mathf.Abs(car.position.x-park.position.x);
		float disZ = Mathf.Abs(car.position.z-park.position.z);	
		// Parking is checked on X and Z only, so height does not matter. The car must be within
		// proxDegree on both axes, before the game has ended by a crash or time-out.
		if(!EndGameState && disX<proxDegree && disZ<proxDegree)
			if(Mathf.Abs(car.rigidbody.velocity.magnitude) < 1 && topTime-rTime>3)
			{
				IsComplete = true;
				EndGameState = true;
			}
	}
	void OnGUI(){   
		if(GUI.Button (timePosition,rTime.ToString(),gsTime)){}
		
		if(EndGameState){
			// reklamCountNew is static and alternates 1, 0, 1, ... across game ends; reklamContEs
			// limits it to one step per scene.
			if(!reklamContEs){
				reklamCountNew++;
				reklamContEs=true;
				if(reklamCountNew>1){
					reklamCountNew=0;
				}
			}
			
			GUI.DrawTexture ( egBackgroundPosition, egBackgroundTexture);			
				// Stars come from thirds of the limit with integer division: for topTime 50, rTime
				// below 16 gives one star, 16 to 31 two, 32 or more three.
				if(IsComplete && rTime < topTime/3 &&GUI.Button(starPosition, "",gsStar1)){}
				if(IsComplete && rTime >= topTime/3 && rTime<topTime/3*2 && GUI.Button(starPosition, "",gsStar2)){}
				if(IsComplete && rTime >= topTime/3*2 &&GUI.Button(starPosition, "",gsStar3)){}
				if(!IsComplete && GUI.Button(starPosition, "try again",gsTry)){}
			
			if(GUI.Button(homePosition,"",gsHome)){	
				Application.LoadLevel(0);	
			}
			if(GUI.Button(restartPosition,"",gsRestart)){
				Application.LoadLevel(Application.loadedLevelName);			
			}
			if(GUI.Button(levelsPosition,"",gsLevels)){			
				Application.LoadLevel(1);
			}	
			
			// After a loss the next button is greyed but still drawn; its click is ignored because
			// IsComplete is tested after GUI.Button.
			if(!IsComplete){
				GUI.backgroundColor = Color.gray;
			}
			// currentLevel is raised first, so the scene loaded is the new level number plus one.
			if(GUI.Button(nextPosition,"",gsNext) && IsComplete){		
				EndGameState=false;
				IsComplete = false;
				currentLevel++;			
				Application.LoadLevel(currentLevel+1);	
				
			}
			
			if(IsComplete && !StateNext){	
		
				// The "<level>d" key holds 0 locked, 1 to 3 stars, or 4 open but unrated; a rating
				// is written only if it is not below the stored one, so replays can't lose stars.
				if(IsComplete && rTime < topTime/3 && PlayerPrefs.GetInt(currentLevel+"d")!=2 && PlayerPrefs.GetInt(currentLevel+"d")!=3){
					PlayerPrefs.SetInt(currentLevel+"d",1);
				}
				if(IsComplete && rTime >= topTime/3 && rTime<topTime/3*2 && PlayerPrefs.GetInt(currentLevel+"d")!=3){
					PlayerPrefs.SetInt(currentLevel+"d",2);
				}
				if(IsComplete && rTime >= topTime/3*2){
					PlayerPrefs.SetInt(currentLevel+"d",3);
				}
								
				// Opens the next level, but leaves it alone if it already has a rating.
				if(PlayerPrefs.GetInt((currentLevel+1)+"d",0) == 0){
					PlayerPrefs.SetInt((currentLevel+1)+"d",4);
				}				
				StateNext =true;
			}
		}	
	}
	
}

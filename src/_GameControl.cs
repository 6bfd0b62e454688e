/*
 * Runs one timed parking round. Start reads the level's time limit and scales the GUI rectangles,
 * Update counts down and calls FinishControl each frame, and FinishControl marks success when the
 * car stops on the park spot. OnGUI shows the remaining time and, once the round has ended, the
 * result panel, star rating and navigation buttons, and saves the rating. EndGameState and
 * IsComplete are static, so other scripts can read them, and Start resets both for each scene.
 */
using UnityEngine;


public class _GameControl : MonoBehaviour {
		
	GameObject _gas, _brake, _direk;
	public static float scrWidth = 800f;
	public static float scrHeight = 480f;
	
	bool soundState;
	
	
	Transform car;
	Transform park;
	float startTime;
	int rTime;
	
	/// <summary>
	/// Level number used in PlayerPrefs keys; being static, it keeps its value across scene loads.
	/// </summary>
	public static int currentLevel = 2;
	
	int topTime;
	float timer;
	Rect timePosition;
	
	public Texture2D textureTime;
	public Texture2D textureStar1,textureStar2,textureStar3;
	
	public Texture2D textureHome,textureLevels,textureNext,textureRestart;
	public Font fontPricedown;
	public GameObject direksiyon;
	public GameObject gaz;
	public GameObject fren;
	
	public GUIStyle gsTime;
	public GUIStyle gsHome,gsRestart,gsNext,gsLevels,gsStar1,gsStar2,gsStar3, gsTry;
	
	public Texture2D egBackgroundTexture;
	
	
	// Buttons
	Rect homePosition,restartPosition,nextPosition,levelsPosition, egBackgroundPosition;
	/// <summary>
	/// Half-width, in world units, of the square around Park that counts as parked.
	/// </summary>
	public float proxDegree = 0.8f;
	public float timeWidth = 70f;
	public float timeHeight = 70f;
	
	public float homeWidth = 80f;
	public float homeHeight = 80f;
	
	public float restartWidth = 80f;
	public float restartHeight = 80f;
	
	public float nextWidth = 80f;
	public float nextHeight = 80f;
	
	public float levelsWidth = 80f;
	public float levelsHeight = 80f;
	
	float egBackgroundWidth = 360f;
	float egBackgroundHeight = 230f;
	
	public float starWidth = 129f;
	public float starHeight = 40f;
	Rect starPosition;
	public static bool EndGameState;
	public static bool IsComplete;
	
	bool StateNext;
	
	public static bool ReklamLoad = false;
	static int reklamCount=0;
	static int reklamCountNew=0;
	bool reklamContEs=false;
	static bool bannerLoadCont;
	
	void GuiStyleConfig()
	{
		gsTime.normal.background = textureTime;
		gsTime.fontSize = Screen.width / 20;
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
		gsTry.fontSize = Screen.width / 20;
	}
	
	void Start()
	{
		StartApp.StartAppWrapper.loadAd();
		
		reklamContEs=false;
		car = GameObject.Find("Car").transform;
		park = GameObject.Find("Park").transform;
		
		Time.timeScale = 1;
		
		GuiStyleConfig();
		
		// Banner Load
		try{
			if(!bannerLoadCont)
			{
				bannerLoadCont=true;
			}
		}catch{}
		
		EndGameState = false;
		IsComplete = false;
		
		startTime = Time.time;
		// The time limit is stored under the level number as the key, for example "2", and
		// defaults to 50 seconds.
		topTime=PlayerPrefs.GetInt(currentLevel+"",50);
		
		// GUI Configuration
		timeWidth *= Screen.width/scrWidth;
		timeHeight *= Screen.height/scrHeight;
		timePosition = new Rect(Screen.width - timeWidth - 10, 10, timeWidth, timeHeight);
		
		homeWidth *= Screen.width/scrWidth;
		homeHeight *= Screen.height/scrHeight;
		
		nextWidth *= Screen.width/scrWidth;
		nextHeight *= Screen.height/scrHeight;
		
		restartWidth *= Screen.width/scrWidth;
		restartHeight *= Screen.height/scrHeight;
		
		levelsWidth *= Screen.width/scrWidth;
		levelsHeight *= Screen.height/scrHeight;
		
		egBackgroundWidth 	*=Screen.width/scrWidth;
		egBackgroundHeight 	*=Screen.height/scrHeight;
		
		starWidth *=Screen.width/scrWidth;
		starHeight *= Screen.height/scrHeight;
		
		// The four buttons sit in one row at mid-height in the order home, levels, restart, next,
		// with 3-pixel gaps; the row starts half the summed widths left of centre, so the gaps
		// push it slightly right.
		homePosition = new Rect(Screen.width /2- (homeWidth+restartWidth+nextWidth+levelsWidth)/2, Screen.height /2, homeWidth, homeHeight);
		levelsPosition = new Rect(Screen.width /2- (homeWidth+restartWidth+nextWidth+levelsWidth)/2 + homeWidth + 3, Screen.height /2, levelsWidth, levelsHeight);
		restartPosition = new Rect(Screen.width /2- (homeWidth+restartWidth+nextWidth+levelsWidth)/2 + homeWidth + levelsWidth + 6, Screen.height /2, restartWidth, restartHeight);
		nextPosition = new Rect(Screen.width /2- (homeWidth+restartWidth+nextWidth+levelsWidth)/2 + homeWidth + restartWidth + levelsWidth + 9, Screen.height /2, nextWidth, nextHeight);
		egBackgroundPosition = new Rect(Screen.width/2-egBackgroundWidth/2+5, Screen.height/2-egBackgroundHeight/2, egBackgroundWidth, egBackgroundHeight);
		// The star banner is centred horizontally, 1.7 star heights above the screen centre.
		starPosition = new Rect(Screen.width/2 - starWidth/2, Screen.height/2 - 1.7F*starHeight, starWidth, starHeight);
	}
	string durum;
	void Update()
	{
		// A stored gamEnd value of End ends the round without setting IsComplete.
		durum=PlayerPrefs.GetString("gamEnd");
		if(durum=="End")
		{
			EndGameState=true;
		}
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(1);
		}
		
		timer+=Time.deltaTime;
		
		// Remaining time freezes once the round ends; with topTime 50 and 12.4 s elapsed, rTime is
		// 38.
		if(!EndGameState)
			rTime = topTime - (int)(Time.time - startTime);
		
		// Running out of time counts as failure, and the shown time is clamped to 0.
		if(rTime<0)
		{
			EndGameState = true;
			IsComplete = false;
			rTime = 0;
		}
		
		
		FinishControl();
	}
	
	
	void FinishControl()
	{
		float cx = Mathf.Abs(car.position.x - park.position.x);
		float cz = Mathf.Abs(car.position.z - park.position.z);
		// x and z are checked separately, so the target is a square of half-width proxDegree.
		// Height is ignored. A game already ended, as by a time-out, stays as it ended.
		if(!EndGameState && cx < proxDegree && cz < proxDegree)
		{
            // Parking counts only when speed is under 1 and more than 3 whole seconds have passed,
            // so the car cannot finish by starting on the spot.
            if (Mathf.Abs(car.rigidbody.velocity.magnitude) < 1 && (topTime - rTime) > 3)
            {
                IsComplete = true;
                EndGameState = true;
			}
        }
	}
	void enableControl()
	{
	}
	
	void OnGUI()
	{
		if (GUI.Button (timePosition,rTime.ToString(),gsTime)) {}
		
		if(EndGameState)
		{
			enableControl();
			// reklamContEs limits this to once per round, while the static counter spans scenes:
			// no ad on the first two endings, then one on the third and on every second ending
			// after it.
			if(!reklamContEs)
			{
				if(reklamCountNew>1)
				{
					StartApp.StartAppWrapper.showAd();
					reklamCountNew=0;
				}
				reklamCountNew++;
				reklamContEs=true;
			}
			
			GUI.DrawTexture(egBackgroundPosition,egBackgroundTexture);
			
			// Stars come from the remaining time using integer thirds; with topTime 50 the bounds
			// are 16 and 32, so rTime 10 gives one star, 20 gives two and 40 gives three.
			if (IsComplete && rTime < topTime/3 && GUI.Button (starPosition,"",gsStar1)){}
			if (IsComplete && rTime >= topTime/3 && rTime < topTime/3*2 && GUI.Button (starPosition,"",gsStar2)){}
			if (IsComplete && rTime >= topTime/3*2 && GUI.Button (starPosition,"",gsStar3)){}
			if (!IsComplete && GUI.Button (starPosition, "TRY AGAIN",gsTry)){}
			
			if(GUI.Button(homePosition,"",gsHome))
			{
				Application.LoadLevel(0);
			}
			if(GUI.Button(restartPosition,"",gsRestart))
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			if(GUI.Button(levelsPosition,"",gsLevels))
			{
				Application.LoadLevel(1);
			}
			
			// GUI.backgroundColor stays set for the rest of this OnGUI pass, so the next button is
			// drawn grey after a failure.
			if(!IsComplete)
			GUI.backgroundColor = Color.gray;
			
			
			// Scene indices run one past the level number: finishing level 2 sets currentLevel to
			// 3 and loads scene 4.
			if(GUI.Button(nextPosition,"",gsNext) && IsComplete)
			{
				EndGameState = false;
				IsComplete = false;
				currentLevel+=1;
				Application.LoadLevel(currentLevel+1);
			}
			
			
			// StateNext makes the rating save run once per scene instance, not every GUI pass.
			if(IsComplete && !StateNext)
			{
				// A saved rating is never lowered: 1 is written only over 0, 1 or 4, 2 is written
				// unless 3 is stored, and 3 is always written.
				if((IsComplete && rTime < topTime/3)
				&&(PlayerPrefs.GetInt(currentLevel+"d")!=2)
				&&(PlayerPrefs.GetInt(currentLevel+"d")!=3))
				{
					PlayerPrefs.SetInt(currentLevel+"d",1);
				}
				
				if(IsComplete && rTime >= topTime/3 && rTime < topTime/3*2
				&& (PlayerPrefs.GetInt(currentLevel+"d")!=3))
				{
					PlayerPrefs.SetInt(currentLevel+"d",2);
				}
				
				if(IsComplete && rTime >= topTime/3*2)
				{
					PlayerPrefs.SetInt(currentLevel+"d",3);
				}
				
				// An unset key for the next level gets 4, and an existing rating is kept.
				if(PlayerPrefs.GetInt((currentLevel+1)+"d",0)==0){PlayerPrefs.SetInt((currentLevel+1)+"d",4);}
				StateNext=true;
			}
		}
	}
}

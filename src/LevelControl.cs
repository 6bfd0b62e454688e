/*
 * Swaps which of two level objects is active with one button in the top right; the button shows
 * the style of the object it will switch to, and durum records which one is showing.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {

	public GameObject level1;
	public GameObject level2;
	public Texture2D textLvl1;
	public Texture2D textLvl2;
	public GUIStyle gsLvl1;
	public GUIStyle gsLvl2;
	Rect rectBtn;
	public float width = 70;
	public float height = 70;
	bool durum;
	void Start () {
		// Menu.scrWidth is a float, so the ratio is not truncated to an integer.
		width *= Screen.width/Menu.scrWidth; 
		height *= Screen.height/Menu.scrHeight;
		
		gsLvl1.normal.background = textLvl1;
		gsLvl2.normal.background = textLvl2;
		
		rectBtn = new Rect(Screen.width-2*width,20,width,height);
	}
	
	void OnGUI(){
		if(durum){
			if(GUI.Button(rectBtn,"",gsLvl1)){     
				level1.SetActive(true);
				level2.SetActive(false);
				durum=false;
			}
		}else{
			if(GUI.Button(rectBtn,"",gsLvl2)){
				level2.SetActive(true);
				level1.SetActive(false);
				durum=true;
			}
		}
	}
}

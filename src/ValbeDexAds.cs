/*
 * Draws two image buttons side by side at the bottom left, sized from an 88 px base scaled to the
 * screen. Each opens its own URL when pressed.
 */
using UnityEngine;

public class ValbeDexAds : MonoBehaviour {
    public string ad1Str;
    private Rect ad1Pos,ad2Pos;
    public GUIStyle gs1, gs2;

    public Texture2D ad1Texture, ad2Texture;
    private float adWidth=88f, adHeight=88f;
    // Use this for initialization
	void Start () {
        adWidth *= Screen.width / Menu.scrWidth;
        adHeight *= Screen.height / Menu.scrHeight;
        // Both buttons sit 5 px above the bottom edge.
        ad1Pos = new Rect(10f, Screen.height-adHeight-5f, adWidth, adHeight);
        // The second button starts 3 px to the right of the first one's right edge.
        ad2Pos = new Rect(10f+adWidth+3f, Screen.height - adHeight-5f, adWidth, adHeight);
        gs1.normal.background = ad1Texture;
        gs2.normal.background = ad2Texture;

    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI()
    {
        if(GUI.Button(ad1Pos,string.Empty, gs1))
        {
            Application.OpenURL("market://details?id=com.example.otherapp");
        }
        if(GUI.Button(ad2Pos,string.Empty, gs2))
        {
            Application.OpenURL("http://promo.example/ad1.html");
        }
    }
}

/*
 * Downloads a text from a fixed address when the object starts, keeps it in myText and the static
 * reklamAd, then shows a large ad button and a small one to its left. The large button opens a
 * market page whose id is that text, and the small one only hides both buttons.
 */
using UnityEngine;
using System.Collections;

public class onReklam : MonoBehaviour {
    public static string reklamAd;
    Rect ad1Pos;
    public GUIStyle gs1;
    public Texture2D ad1Texture;

    Rect ad2Pos;
    public GUIStyle gs2;
    public Texture2D ad2Texture;

    private float adWidth = 600f;
    private float adHeight = 480f;

    private string url = "http://www.gamestudio.example/reklam.txt";
    public string myText = string.Empty;

    bool durum = true;
    float bosluk = 30;
    bool reklamDownload = true;
    IEnumerator Start()
    {
        if (reklamDownload)
        {
            WWW guiwww = new WWW(url);
            yield return guiwww;
            myText = guiwww.text;
            reklamDownload = false;
            reklamAd = myText;
        }
        // The ad is scaled against Menu's reference screen size, not this class's own.
        adWidth *= Screen.width / Menu.scrWidth;
        adHeight *= Screen.height / Menu.scrHeight;

        ad1Pos = new Rect(10 + (Screen.width - adWidth) / 2, bosluk, adWidth-bosluk, adHeight-bosluk);
        // The small button is one fifth of the ad's size, placed just left of the large one.
        ad2Pos = new Rect(10 + (Screen.width - adWidth) / 2-adWidth / 5, bosluk, adWidth / 5, adHeight / 5);

        gs1.normal.background = ad1Texture;
        gs2.normal.background = ad2Texture;
    }
    void OnGUI()
    {
        // An empty text draws nothing, and either click hides both buttons for the rest of this
        // instance.
        if (myText!=string.Empty && durum)
        {
            if (GUI.Button(ad1Pos, string.Empty, gs1))
            { 
                durum = false;
                Application.OpenURL("market://details?id=" + myText);
            }

            if (GUI.Button(ad2Pos, string.Empty, gs2))
            {
                durum = false;
            }
        }
    }
}

using UnityEngine;

public class Timer : MonoBehaviour {
    private float timeCount = 30f;
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Counts down from 30 seconds and restarts at 30 once it reaches zero or below.
        if(timeCount >0.0f)
        {
        	timeCount-=Time.deltaTime;
        }
        else
        {
            timeCount = 30f;
        }
        
	}
}

using UnityEngine;

public class Timer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Splash screen: after 2.75 seconds since this level loaded, move on; the check runs every
		// frame past that point.
		if(Time.timeSinceLevelLoad >= 2.75)
		{
			LoadLevel.Load(-6);
		}
	}
}

using UnityEngine;

public class MusicImplementation : MonoBehaviour {
	public AudioClip WorldMusic1;
	public AudioClip WorldMusic2;
	public AudioClip WorldMusic3;
	public AudioClip Win;
	public AudioClip Lost;
	
	private bool isMusicPlaying;
	// Use this for initialization
	void Start () {
		
		// Level music loops; a level outside 1 to 30, such as the template level 0, gets none.
		audio.loop = true;
		if (Config.EnableBGMusic) {
			//Set Level BGM
			if (LoadLevel.currentLevel >= 1 && LoadLevel.currentLevel <= 10) {
				audio.clip = WorldMusic1;
				audio.Play();
				isMusicPlaying = true;
			} else if (LoadLevel.currentLevel >= 11 && LoadLevel.currentLevel <= 20) {
				audio.clip = WorldMusic2;
				audio.Play();
				isMusicPlaying = true;
			} else if (LoadLevel.currentLevel >= 21 && LoadLevel.currentLevel <= 30) {
				audio.clip = WorldMusic3;
				audio.Play();
				isMusicPlaying = true;
			} 
		}
	}

	
	// Update is called once per frame
	void Update () {
		
		if (isMusicPlaying) {
			// Music stops on win or loss even with effects off; isMusicPlaying is then left true,
			// so Stop repeats every frame.
			if (LevelProperties.LevelWon || LevelProperties.LevelLost) {
				audio.Stop();
				if (Config.EnableEffectSound) {
					
					//Set Level BGM
					if (LevelProperties.LevelWon) {
						audio.clip = Win;
						audio.Play();
						isMusicPlaying = false;
						// Turned off so the win or lost clip plays just once.
						audio.loop = false;
						
					}
					else if (LevelProperties.LevelLost) {
						audio.clip = Lost;
						audio.Play();	
						isMusicPlaying = false;
						audio.loop = false;
					}
				}
			}
		}
	}
}

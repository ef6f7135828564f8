/*
 * Plays the intro clip once, then replays the loop clip whenever nothing is playing, and switches
 * once to the win or lost clip when the level ends. isMusicPlaying makes that switch happen a
 * single time, and the level-end flags keep the loop from restarting afterward.
 */
using UnityEngine;

public class Music2 : MonoBehaviour {
	public AudioClip Intro;
	public AudioClip Loop;
	public AudioClip Win;
	public AudioClip Lost;
	
	private bool isMusicPlaying;

	// Use this for initialization
	void Start () {
		if (Config.EnableBGMusic) {
			audio.clip = Intro;
			audio.Play();
			audio.loop = false;
			
			isMusicPlaying = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Config.EnableBGMusic) {
			if (!audio.isPlaying) {
				if(!LevelProperties.LevelWon) {
					if(!LevelProperties.LevelLost) {
						audio.clip = Loop;
						audio.Play();
					}
				}
			} 
			
			if (LevelProperties.LevelWon || LevelProperties.LevelLost) {
				if (isMusicPlaying) {
					if (LevelProperties.LevelWon) {
						audio.Stop();
						audio.clip = Win;
						audio.Play();
					}
					else if (LevelProperties.LevelLost) {
						audio.Stop();
						audio.clip = Lost;
						audio.Play();
					}
					isMusicPlaying = false;
				}
			}
		}
	}
}

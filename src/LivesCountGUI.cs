using UnityEngine;

public class LivesCountGUI : MonoBehaviour {
	int i;
	string display;
	// Use this for initialization
	void Start () {
		i = LevelProperties.lives;
		display = "Lives: " + i.ToString();
		GetComponent<TextMesh>().text = display;
	}
	
	// Update is called once per frame
	void Update () {
		// Redraws the text only when lives changes, to avoid a string build every frame.
		if (i != LevelProperties.lives)	{	
			i = LevelProperties.lives;
			display = "Lives: " + i.ToString();
			GetComponent<TextMesh>().text = display;	
		}
	}
}

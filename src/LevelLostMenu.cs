using UnityEngine;

public class LevelLostMenu : MonoBehaviour {
	
	
	// Update is called once per frame
	void Update () {		
		//If game is lost
		if (LevelProperties.LevelLost) {
			// Moves the camera onto this menu, keeping it 10 units in front so the menu stays
			// visible.
			Camera.main.transform.position = transform.position + new Vector3(0, 0, -10);
			Camera.main.orthographicSize = 5;
			
			//Checks if 1st touch is tapped
			bool raycast = false;
			Ray ray = new Ray();
			// Only a fresh press of the first touch counts; held touches do nothing.
			if (InputHelper.In1Down) {
				ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
				raycast = true;
			}
			
			// Loads level appropriately when button is pressed
			if (raycast) {
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit)) {
					string n = hit.collider.gameObject.name;
					switch (n) {
						case "MainMenu_Btn":
							MainMenuBtn();
							break;
						case "Retry_Btn":
							RetryBtn();
							break;
					}
				}
				raycast = false;
			}		
		}
	}


	// Buttons function
	
	void MainMenuBtn() {
		// -6 is passed as the main menu level index, the same value the other menus use.
		LoadLevel.Load(-6);
	}
	
	void RetryBtn() {
		LoadLevel.Load(LoadLevel.currentLevel);
	}
}

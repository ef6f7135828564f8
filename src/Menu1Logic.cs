using UnityEngine;

public class Menu1Logic : MenuLogic {
	
	// Update is called once per frame
	void Update () {
		
		//If menu is enabled
		if (menuEnabled) {
			bool raycast = false;
			Ray ray = new Ray();
			
			//Checks if 1st input is tapped
			if (InputHelper.In1Down) {
				ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
				raycast = true;
			}
			
			// Implements Touch function according to name
			if (raycast) {
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit)) {
					string n = hit.collider.gameObject.name;
					switch (n) {
						case "Play_Btn":
							playBtn();
							break;
						case "Settings_Btn":
							settingsBtn();
							break;
						case "Exit_Btn":
							exitBtn();
							break;
						case "Menu1_Back":
							backgroundPress();
							break;
						case "SandBox_Btn":
							sandboxBtn();
							break;
						default:
							break;
					}
				}
				raycast = false;
			}
		}
	}
	
	// Functions
	
	void playBtn() {
		// Clears the tap so the next menu does not act on the same press in this frame.
		InputHelper.In1Down = false;
		
		//Set Camera to other menu
		moveCamera(new Vector3(18.5f, 0, -10));
		
		//Enable Other menu
		((Menu3Logic)GameObject.Find("World_Menu").GetComponent("Menu3Logic")).enable();
		
	}
	
	void settingsBtn() {
		InputHelper.In1Down = false;
		
		//Set Camera to other menu
		moveCamera(new Vector3(0, -10, -10));
		
		
		//Enable Other menu
		((Menu2Logic)GameObject.Find("Settings_Menu").GetComponent("Menu2Logic")).enable();
		
	}
	
	void exitBtn() {
		Application.Quit();
	}
	
	void sandboxBtn() {
		// Level 31 is the sandbox, which LoadLevel records as level 30.
		LoadLevel.Load(31);
	}
	
	void backgroundPress() {
		
	}
}

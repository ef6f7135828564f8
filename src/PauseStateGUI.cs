/*
 * Handles the pause panel's Resume, Restart and Main Menu buttons by raycasting each tap and
 * matching the name of the object that was hit.
 */
using UnityEngine;

public class PauseStateGUI : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		bool raycast = false;
		Ray ray = new Ray();
		if (InputHelper.In1Down) {
			ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
			raycast = true;
		}
		
		if (raycast) {
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit)) {
				string n = hit.collider.gameObject.name;
				switch (n) {
					case "Resume":
						resumeBtn();
						break;
					case "Restart":
						restartBtn();
						break;
					case "Main Menu":
						MainMenuBtn();
						break;
				}
			}
			raycast = false;
		}

	}
	
	
	void resumeBtn() {
		print("Resume button clicked");
		
		transform.position = new Vector3(transform.position.x, transform.position.y, -25);
		
		GameObject stateGUI = null;
		
		// MenuReturnState, which the simulation pause sets to 1, picks the state to return to; any
		// value other than 0 or 1 restores time but shows no panel and sets no state.
		if (LevelProperties.MenuReturnState == 0) {
			stateGUI = GameObject.Find("DrawingState");
			LevelProperties.DrawState = true;
		}
		else if (LevelProperties.MenuReturnState == 1) {
			stateGUI = GameObject.Find("SimulationState");
			LevelProperties.SimState = true;
		}
		
		if (stateGUI != null) {
			stateGUI.transform.position = new Vector3(stateGUI.transform.position.x, stateGUI.transform.position.y, -12);
		}
		// Restores the time scale that was saved before time was set to 0 on pause.
		Time.timeScale = LevelProperties.TimeScale;
	}
	
	void restartBtn() {
		print("Restart Button Clicked");
		LoadLevel.ReloadCurrent();
	}
	
	void MainMenuBtn() {
		print("Main Menu Button Clicked");
		LoadLevel.Load( -6);
	}
}

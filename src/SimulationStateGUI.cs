/*
 * Handles the Retry and Pause buttons while the simulation runs, hiding its own panel by moving it
 * to z -25 and bringing another panel forward at z -12.
 */
using UnityEngine;

public class SimulationStateGUI : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		if (LevelProperties.SimState) {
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
						case "Retry":
							retryBtn();
							break;
						case "Pause":
							pauseBtn();
							break;
					}
				}
				raycast = false;
			}
		}
	}
	
	void retryBtn() {
		print("Retry button clicked");
		transform.position = new Vector3(transform.position.x, transform.position.y, -25);
		
		GameObject inputGUI = GameObject.Find("DrawingState");
		inputGUI.transform.position = new Vector3(inputGUI.transform.position.x, inputGUI.transform.position.y, -12);
		
		
		// Each retry costs a life, and NeedReset makes StartReset restore the level on its next
		// Update; once lives reach zero, GameLost marks the level lost.
		LevelProperties.lives -= 1;
		LevelProperties.NeedReset = true;
	}
	
	void pauseBtn() {
		print("Pause Button Clicked");
		LevelProperties.SimState = false;
		LevelProperties.MenuReturnState = 1;	// 1 == State Sim
		transform.position = new Vector3(transform.position.x, transform.position.y, -25);
		GameObject inputGUI = GameObject.Find("PausedState");
		inputGUI.transform.position = new Vector3(inputGUI.transform.position.x, inputGUI.transform.position.y, -12);
		// The current time scale is saved before time is frozen so that resume can restore it;
		// with SimState false, PhysicsMod stops changing it in the meantime.
		LevelProperties.TimeScale = Time.timeScale;
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Called from StartReset.reset to swap back to the drawing panel.
	/// </summary>
	public void reset() {
		transform.position = new Vector3(transform.position.x, transform.position.y, -25);
		GameObject inputGUI = GameObject.Find("DrawingState");
		inputGUI.transform.position = new Vector3(inputGUI.transform.position.x, inputGUI.transform.position.y, -12);
	}
}

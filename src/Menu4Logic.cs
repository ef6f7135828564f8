/*
 * Handles the World1 menu. While the menu is enabled, a press is raycast from the main camera and
 * only the back button acts on it, sliding the camera down from (18.5, 10) to the world menu at
 * (18.5, 0) and enabling Menu3Logic.
 */
using UnityEngine;

public class Menu4Logic : MenuLogic {
	
	// Update is called once per frame
	void Update () {
		if(menuEnabled){
			bool validPress = false;
			Ray ray = new Ray();
			
			if(InputHelper.In1Down){
				ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
				validPress = true;
			}
			if(validPress){
				
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit ))
				{
					switch(hit.collider.gameObject.name){
					case "World1_Back_Btn":
						backBtn();
						break;
					case "Menu4_Back":
						backgroundPress();
						break;
					}
				}
				validPress = false;
			}	
		}
	}
	
	private void backgroundPress(){
		
	}
	
	private void backBtn(){
		InputHelper.In1Down = false;
		moveCamera(new Vector3( 18.5f, 0, -10));
		GameObject.Find ("World_Menu").GetComponent<Menu3Logic>().enable();
	}
}

/*
 * Runs the world selection menu. On start, the background material shows the highest unlocked
 * world, checked from World3 downward. Each frame while the menu is enabled, a press is raycast
 * from the main camera and dispatched by the hit object's name. A world button does nothing unless
 * its world is unlocked; otherwise it slides the camera to that world's menu and enables that
 * menu's logic. The back button returns to the main menu.
 */
using UnityEngine;

public class Menu3Logic : MenuLogic {
	public Material World1;
	public Material World2;
	public Material World3;
	
	// Use this for initialization
	void Start () {
		GameObject obj = GameObject.Find("Menu3_Back");
		if(GameState.World3Unlock){
			obj.renderer.material = World3;
		}else if(GameState.World2Unlock){
			obj.renderer.material = World2;
		}else{
			obj.renderer.material = World1;
		}
	}
	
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
					case "Menu3_Back":
						backgroundPress();
						break;
					case "World1_Btn":
						world1Btn();
						break;
					case "World2_Btn":
						world2Btn();
						break;
					case "World3_Btn":
						world3Btn();
						break;
					case "World_Back_Btn":
						backBtn();
						break;
					}
				}
				validPress = false;
			}	
		}
	}
	
	private void backgroundPress(){
		
	}
	
	private void world1Btn(){
		if(GameState.World1Unlock){
			InputHelper.In1Down = false;
			// The world menus sit around this menu's position (18.5, 0): World1 above at y 10,
			// World2 to the right at x 37, and World3 below at y −10.
			moveCamera(new Vector3(18.5f,10, -10));
			GameObject.Find("World1_Menu").GetComponent<Menu4Logic>().enable();
		}
		
	}
	
	private void world2Btn(){
		if(GameState.World2Unlock){
			InputHelper.In1Down = false;
			moveCamera(new Vector3(37,0, -10));
			GameObject.Find("World2_Menu").GetComponent<Menu5Logic>().enable();
		}
	}
	private void world3Btn(){
		if(GameState.World3Unlock){
			InputHelper.In1Down = false;
			moveCamera(new Vector3(18.5f,-10, -10));
			GameObject.Find("World3_Menu").GetComponent<Menu6Logic>().enable();
		}
	}
	
	private void backBtn(){
		InputHelper.In1Down = false;
		moveCamera(new Vector3( 0, 0, -10));
		GameObject.Find ("Main_Menu").GetComponent<Menu1Logic>().enable();
	}
}

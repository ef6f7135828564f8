/*
 * Drives the settings menu. On start, each toggle button's material is set from the two sound
 * flags in Config. Each frame while the menu is enabled, a press is cast as a ray from the main
 * camera and routed by the name of the object it hits. The back button slides the camera to the
 * main menu at the origin and enables Menu1Logic. The two toggle buttons flip their flag and swap
 * their material to match.
 */
using UnityEngine;

public class Menu2Logic : MenuLogic {
	public Material BGMusicEnabled;
	public Material SEffectEnabled;
	public Material BGMusicDisabled;
	public Material SEffectDisabled;
	
	
	// Use this for initialization
	void Start () {
		if(Config.EnableEffectSound){
			GameObject.Find("Sound_Effect_Btn").renderer.material = SEffectEnabled;
		}else{
			GameObject.Find("Sound_Effect_Btn").renderer.material = SEffectDisabled;
		}
		if(Config.EnableBGMusic){
			GameObject.Find("BG_Music_Btn").renderer.material = BGMusicEnabled;
		}else{
			GameObject.Find("BG_Music_Btn").renderer.material = BGMusicDisabled;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(menuEnabled){
			bool validPress = false;
			Ray ray = new Ray();
			// A ray is cast only when the press flag is set; otherwise the frame does nothing.
			if(InputHelper.In1Down){
				ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
				validPress = true;
			}
			if(validPress){
				
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit )){
					switch(hit.collider.gameObject.name){
					case "Settings_Back_Btn":
						settingsBackBtn();
						break;
					case "Sound_Effect_Btn":
						soundEffectBtn();
						break;
					case "BG_Music_Btn":
						bgMusicBtn();
						break;
					case "Menu2_Back":
						backgroundPress();
						break;
					}
				}
				validPress = false;
			}	
		}
	}
	
	private void settingsBackBtn(){
		// The press flag is cleared before the next menu is enabled, so that menu does not act on
		// this same press.
		InputHelper.In1Down = false;
		moveCamera(new Vector3( 0, 0, -10));
		GameObject.Find ("Main_Menu").GetComponent<Menu1Logic>().enable();
	}
	
	private void soundEffectBtn(){
		InputHelper.In1Down = false;
		Config.EnableEffectSound = !Config.EnableEffectSound;
		if(Config.EnableEffectSound){
			GameObject.Find("Sound_Effect_Btn").renderer.material = SEffectEnabled;
		}else{
			GameObject.Find("Sound_Effect_Btn").renderer.material = SEffectDisabled;
		}
	}
	
	private void bgMusicBtn(){
		InputHelper.In1Down = false;
		Config.EnableBGMusic = !Config.EnableBGMusic;
		if(Config.EnableBGMusic){
			GameObject.Find("BG_Music_Btn").renderer.material = BGMusicEnabled;
		}else{
			GameObject.Find("BG_Music_Btn").renderer.material = BGMusicDisabled;
		}
	}
	
	private void backgroundPress(){
		
	}
}

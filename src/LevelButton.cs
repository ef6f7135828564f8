/*
 * Shows a level-select button whose material reflects whether its level is unlocked and the best
 * trophy won there, and starts that level when it is tapped while its parent menu is enabled.
 * Start picks the material once from GameState, and Update turns a tap on this object into a load
 * request.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	public int LevelIndex;
	public Material LevelLockedMaterial;
	
	public Material NoScoreMaterial;
	public Material LowScoreMaterial;
	public Material MidScoreMaterial;
	public Material HighScoreMaterial;
	
	public bool Locked;
	
	private bool load;
	private float time;
	private float initialTime;
	private bool fading;
	private MenuLogic ParentLogic;
	// Use this for initialization
	void Start () {
		
		
		int LevelCheckIndex = 0;
		
		// Negative indices are mapped to another level whose unlock and trophy decide the look;
		// for example -3 checks level 11, and -5, -6 or any other negative value checks level 0.
		if (LevelIndex > -1) {
			LevelCheckIndex = LevelIndex;
		}
		else {
			switch (LevelIndex) {
				case -1: LevelCheckIndex = 1; break;
				case -2: LevelCheckIndex = 4; break;
				case -3: LevelCheckIndex = 11; break;
				case -4: LevelCheckIndex = 21; break;
				case -5: LevelCheckIndex = 0; break;
				case -6: LevelCheckIndex = 0; break;
			}
		}	
		
		ParentLogic = (MenuLogic) transform.parent.gameObject.GetComponent("MenuLogic");
		
		
		
		if (LevelCheckIndex > GameState.MaxLevel) {
			renderer.material = LevelLockedMaterial;
			Locked = true;
		}
		else {
			switch (GameState.LevelTrophy[LevelCheckIndex]) {
				case 0: renderer.material = NoScoreMaterial; break;
				case 1: renderer.material = LowScoreMaterial; break;
				case 2: renderer.material = MidScoreMaterial; break;
				case 3: renderer.material = HighScoreMaterial; break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (ParentLogic.menuEnabled && !Locked) {	//If under menu
			bool raycast = false;
			Ray ray = new Ray();
			if (InputHelper.In1Down) {
				ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
				raycast = true;
			}
			
			if (raycast) {
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit)) {
					// The hit is matched by name, so two buttons with the same name would both
					// react to one tap.
					if (hit.collider.gameObject.name == name) {
						load = true;
					}
				}
			}		
			raycast = false;
		}
		
		Loading();
	}
	
	
	// Loading function
	void Loading() {
		if (load) {
			LoadLevel.Load(LevelIndex);
		}
	}
}

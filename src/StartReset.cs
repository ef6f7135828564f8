/*
 * Records the capsule's starting pose and switches the level between drawing and simulation: begin
 * releases the capsule from the sliding transform, and reset, which Update runs whenever NeedReset
 * is set, puts everything back. Both swap the Penguini material and reapply the texture tiling.
 */
using UnityEngine;

public class StartReset : MonoBehaviour {
	
	Vector3 initialPos;
	Quaternion initialRotation;
	

	public Material initialMaterial;
	public Material slidingMaterial;
	public Transform slidingTransform;
	
	public float yTextureTile = 1;
	
	// Use this for initialization
	void Start () {
		initialPos = GameObject.Find("PenguiniPhysicsCapsule").transform.position;
		initialRotation = GameObject.Find("PenguiniPhysicsCapsule").transform.rotation;
	}
	
		
	/// <summary>
	/// lastPos is restored along with the position, so PhysicsMod's first movement check after the
	/// next begin does not measure from where the capsule stopped.
	/// </summary>
	public void reset() {
		
		
		
		((PhysicsMod)GameObject.Find("PenguiniPhysicsCapsule").GetComponent("PhysicsMod")).lastPos = initialPos;
		
		GameObject.Find("PenguiniPhysicsCapsule").transform.position = initialPos;
		GameObject.Find("PenguiniPhysicsCapsule").transform.rotation = initialRotation;
		
		GameObject.Find("Penguini").renderer.material = initialMaterial;
		GameObject.Find("Penguini").renderer.material.mainTextureScale = new Vector2(1, yTextureTile);
		
		((Rigidbody) GameObject.Find("PenguiniPhysicsCapsule").GetComponent("Rigidbody")).constraints = RigidbodyConstraints.FreezeAll;
		Vector2 topLeft = ((CameraControl)Camera.main.GetComponent("CameraControl")).TopLeft;
		GameObject.Find("CameraGUI").transform.position = new Vector3(topLeft.x, topLeft.y, 0);

		
		((SimulationStateGUI)GameObject.Find("SimulationState").GetComponent("SimulationStateGUI")).reset();
		
		// The flags are set last, after the panels are swapped; clearing NeedReset keeps Update
		// from resetting again on the next frame.
		LevelProperties.DrawState = true;
		LevelProperties.SimState = false;
		LevelProperties.NeedReset = false;
	}
	
	public void begin() {
		LevelProperties.SimState = true;
		LevelProperties.DrawState = false;
		
		GameObject.Find("Penguini").renderer.material = slidingMaterial;
		GameObject.Find("Penguini").renderer.material.mainTextureScale = new Vector2(1, yTextureTile);
		
		// The constraints set next let the capsule move only in the XY plane and rotate only about
		// Z, and WakeUp makes the rigidbody simulate again right away.
		GameObject.Find("PenguiniPhysicsCapsule").transform.position = GameObject.Find("PenguniSlidingTransform").transform.position;
		GameObject.Find("PenguiniPhysicsCapsule").transform.rotation = GameObject.Find("PenguniSlidingTransform").transform.rotation;
		
		((Rigidbody) GameObject.Find("PenguiniPhysicsCapsule").GetComponent("Rigidbody")).constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		((Rigidbody) GameObject.Find("PenguiniPhysicsCapsule").GetComponent("Rigidbody")).WakeUp();
	}
	
	// Update is called once per frame
	void Update () {
		if (LevelProperties.NeedReset) {
				reset();
		
		}
	}
}

/*
 * Each frame, Update copies the current touch or mouse state into static fields, so any script can
 * read two input channels without calling Unity's Input itself. With Config.TouchEnable off,
 * channel 1 follows the left mouse button and channel 2 the right, both at the mouse position.
 * With it on, channel 1 follows the first touch, and channel 2 reports a second finger only when a
 * raycast ties a touch to an object named "Scroll". Readers see values from whichever frame this
 * Update last ran.
 */
using UnityEngine;

public class InputHelper : MonoBehaviour {

    void Update()
    {
        if (Config.TouchEnable == true)
        {
            // I/O is touch based
            if (Input.touches.Length > 0)
            {
                // A single touch drives channel 1 only, and channel 2 is cleared so a lifted
                // second finger leaves no stale state.
                if (Input.touches.Length == 1)
                {
                    InputHelper.Position1 = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0);
                    InputHelper.Position2 = new Vector3(0, 0, 0);
                    InputHelper.In1Down = Input.touches[0].phase == TouchPhase.Began;
                    InputHelper.In2Down = false;
                    InputHelper.In1Up = Input.touches[0].phase == TouchPhase.Ended;
                    InputHelper.In2Up = false;
                    // As with the mouse, a touch that ends no longer counts as held.
                    InputHelper.In1 = !InputHelper.In1Up;
                    InputHelper.In2 = false;
                }
                else if (Input.touches.Length > 1)
                {
                    InputHelper.Position1 = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0);
                    InputHelper.Position2 = new Vector3(Input.touches[1].position.x, Input.touches[1].position.y, 0);
                    InputHelper.In1Down = Input.touches[0].phase == TouchPhase.Began;
                    InputHelper.In2Down = Input.touches[1].phase == TouchPhase.Began;

                    Ray ray = Camera.main.ScreenPointToRay(InputHelper.Position2);
                    RaycastHit rch = new RaycastHit();
                    // A second-touch press counts only if the ray misses or hits "Scroll"; hitting
                    // any other object clears it, as does the release check below.
                    if (InputHelper.In2Down && Physics.Raycast(ray, out rch))
                    {
                        // in case the second touch went on an object that needs input in its own right
                        if (rch.collider.gameObject.name != "Scroll")
                        {
                            InputHelper.In2Down = false;
                        }
                    }
                    InputHelper.In1Up = Input.touches[0].phase == TouchPhase.Ended;
                    InputHelper.In2Up = Input.touches[1].phase == TouchPhase.Ended;
                    if (InputHelper.In2Up && Physics.Raycast(ray, out rch))
                    {
                        // in case the second touch went on an object that needs input in its own right
                        if (rch.collider.gameObject.name != "Scroll")
                        {
                            InputHelper.In2Up = false;
                        }
                    }

                    // The "Scroll" check looks at the first touch first and at the second only if
                    // the first missed.
                    ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
                    bool position1ok = false;
                    bool position2ok = false;
                    if (Physics.Raycast(ray, out rch))
                    {
                        if (rch.collider.gameObject.name == "Scroll")
                        {
                            position1ok = true;
                        }
                    }

                    ray = Camera.main.ScreenPointToRay(InputHelper.Position2);
                    if (position1ok == false)
                    {
                        if (Physics.Raycast(ray, out rch))
                        {
                            if (rch.collider.gameObject.name == "Scroll")
                            {
                                position2ok = true;
                                // When only the second touch is over "Scroll", Position2 is
                                // overwritten with the first touch's position. For example, if
                                // finger A is off the scroll and finger B is on it, both positions
                                // end up at A.
                                InputHelper.Position2 = InputHelper.Position1;
                            }
                        }
                    }

					// With two fingers down, channel 1 counts as held whatever the first touch's
					// phase is.
					InputHelper.In1 = true;
                    if (position1ok == true || position2ok == true)
                    {
                        InputHelper.In2 = true;
                    }
                    else
                    {
                        InputHelper.In2 = false;
                    }
                }
            }
            else
            {
                // With no touches, every field is reset so nothing stays pressed from an earlier
                // frame.
                InputHelper.Position1 = new Vector3(0, 0, 0);
                InputHelper.Position2 = new Vector3(0, 0, 0);
                InputHelper.In1Down = false;
                InputHelper.In2Down = false;
                InputHelper.In1Up = false;
                InputHelper.In2Up = false;
                InputHelper.In1 = false;
                InputHelper.In2 = false;
            }
        }
        else
        {
            // I/O is based on mouse
            InputHelper.Position1 = Input.mousePosition;
            // The mouse has one pointer, so both channels share its position.
            InputHelper.Position2 = Input.mousePosition;
            InputHelper.In1Down = Input.GetMouseButtonDown(0);
            InputHelper.In2Down = Input.GetMouseButtonDown(1);
            InputHelper.In1Up = Input.GetMouseButtonUp(0);
            InputHelper.In2Up = Input.GetMouseButtonUp(1);
            InputHelper.In1 = Input.GetMouseButton(0);
            InputHelper.In2 = Input.GetMouseButton(1);
        }
    }


	/// <summary>
	/// These are screen-space pixel coordinates; on touch input z is 0.
	/// </summary>
	public static Vector3 Position1 = new Vector3(0, 0, 0);

	public static Vector3 Position2 = new Vector3(0, 0, 0);

	/// <summary>
	/// The Down and Up flags are true only in the frame a press starts or ends, while In1 and In2
	/// stay true while the input is held.
	/// </summary>
	public static bool In1Down = false;

	public static bool In2Down = false;

	public static bool In1Up = false;

	public static bool In2Up = false;

	public static bool In1 = false;

	public static bool In2 = false;
}

/*
 * Wraps Unity's input so all of it can be blocked at once. Update copies mouse, orientation,
 * acceleration and touches into static fields each frame. While interaction is off, it reports no
 * touches and an off-screen mouse. TurnOffUserInteraction disables the current EventSystem and
 * sets the shared flag, and TurnOnUserInteraction restores both. Each key, mouse-button and touch
 * query checks that flag first.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Input : MonoBehaviour
{
    /// <summary>
    /// Written into mousePosition while interaction is off, far outside any screen.
    /// </summary>
    static Vector3 outside = new Vector3(-55555, 555555, 55555);

    public static bool multiTouchEnabled;
    public static Vector3 mousePosition;
    public static DeviceOrientation deviceOrientation;
    public static Vector3 acceleration;
    public static int touchCount = 0;
    public static Touch[] touches;

    static bool overRideNeeded;
    static EventSystem last;

	private void Awake() {
		multiTouchEnabled = UnityEngine.Input.multiTouchEnabled;
	}

	/// <summary>
	/// The static fields refresh only while an enabled instance of this component is in the scene.
	/// </summary>
	private void Update() {
		mousePosition = UnityEngine.Input.mousePosition;
		deviceOrientation = UnityEngine.Input.deviceOrientation;
		acceleration = UnityEngine.Input.acceleration;
		if (overRideNeeded) {
			touchCount = 0;
			touches = null;
			mousePosition = outside;

		} else {
            touchCount = UnityEngine.Input.touchCount;
			touches = UnityEngine.Input.touches;
		}
	}
	public static void TurnOffUserInteraction() {
		// A second call before TurnOnUserInteraction keeps the EventSystem that the first one saved.
		if (overRideNeeded) {
			return;
		}
		// Saved before disabling so TurnOnUserInteraction can re-enable it and make it current
		// again. If there is none, turning on only clears the flag.
		last = EventSystem.current;
		if (last) {
			EventSystem.current.enabled = false;
		}
		overRideNeeded = true;
	}

	public static void TurnOnUserInteraction() {
		if (overRideNeeded) {
			if (last != null) {
				last.enabled = true;
				EventSystem.current = last;
			}
			overRideNeeded = false;
		}
	}

	public static bool GetKeyUp(KeyCode key) {
		if (overRideNeeded) {
			return false;
		}
		return UnityEngine.Input.GetKeyUp(key);
	}

	public static bool GetKey(KeyCode key) {
		if (overRideNeeded) {
			return false;
		}
		return UnityEngine.Input.GetKey(key);
	}

	public static bool GetKeyDown(KeyCode key) {
		if (overRideNeeded) {
			return false;
		}
		return UnityEngine.Input.GetKeyDown(key);
    }
    public static bool GetMouseButton(int key) { 

        if (overRideNeeded)
        {
            return false;
        }
        return UnityEngine.Input.GetMouseButton(key);
    }

    public static bool GetMouseButtonUp(int key)
    {

        if (overRideNeeded)
        {
            return false;
        }
        return UnityEngine.Input.GetMouseButtonUp(key);
    }
    public static bool GetMouseButtonDown(int key)
    {

        if (overRideNeeded)
        {
            return false;
        }
        return UnityEngine.Input.GetMouseButtonDown(key);
    }

    public static Touch GetTouch(int i)
	{
		if (overRideNeeded) {
            // Returns a default Touch without looking at i.
            return new Touch();
		}
		return UnityEngine.Input.GetTouch(i);
	}
}

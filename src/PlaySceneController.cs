using UnityEngine;

/// <summary>
/// Reads touch, mouse and device tilt each frame. Touch and mouse events go to PlayScene.instance,
/// and tilt sets Physics.gravity.
/// </summary>
public class PlaySceneController : MonoBehaviour {

	// Static variable to store how many fingers can be registered for touch input
	public static int maxFingers = 6;
	// To enable/disable mouse support for developing on simulator (Mac/Win)
	// * Do not use in conditional statement. For example: if (Input.GetMouseButtonDown(0)) { ... } , if the device isn't supporting mouse then it would crash
	// * Use as flag instead. For example: if (ENABLE_MOUSE) { if (Input.GetMouseButtonDown(0)) { ... } }
	//
	public bool ENABLE_MOUSE = false;

	// Because something funky about touch.deltaPosition accumulation and minor jittering, we need to
	// Cached the first touch position when touch began
	protected Vector3[] touchBeganPositions;
	// Cached previous touchPosition in case the device doesn't response fast enough
	protected Vector3[] previousTouchPositions;
	/// <summary>
	/// Counts down by frame time. Once it reaches zero, previousTouchPositions is refreshed, so
	/// those positions are sampled about every PREVIOUS_POSITION_DELTA (0.2s) rather than every
	/// frame.
	/// </summary>
	private float prevPositionTimer;
	private float PREVIOUS_POSITION_DELTA = 0.2f;

	private static bool touchEnabled = true;
	private static bool useGravity = true;
	private static float GRAVITY_FORCE = 9.8f;

	/// <summary>
	/// Both arrays hold maxFingers + 1 slots. Slots 0..maxFingers-1 are for touches and slot
	/// maxFingers is kept for the mouse.
	/// </summary>
	void Start () {
		// Initialize touchBeganPositions array, set to 1 + maxFingers, since the last index comes from mouse input
		touchBeganPositions = new Vector3[maxFingers+1];
		// Initialize previous touch match touchBeganPositions array
		previousTouchPositions = new Vector3[maxFingers+1];

		// Enable mouse input when running in the editor
		if (Application.isEditor) {
			ENABLE_MOUSE = true;
		}
	}

	void Update () {
		// Touches are handled before the timer is decremented, so the refresh decision uses the
		// timer value left by the previous frame.
		TouchesUpdate();

		if (prevPositionTimer >= 0) {
			prevPositionTimer -= Time.deltaTime;
		}

		//Gravity Handling
		if(useGravity)
		{
			// The vertical part of gravity is always the full -GRAVITY_FORCE, and tilt only adds a
			// sideways part at one eighth of that strength. For example, with y = 0.5 and x <= 0,
			// gravity is (-0.5 * 9.8 / 8, -9.8, 0) = (-0.6125, -9.8, 0).
			float x = Input.acceleration.x * -1;
			float y = Input.acceleration.y;

			if(x > 0) //landscapeLeft
			{
				// Flips the sign in the other landscape orientation, so the same physical tilt
				// pushes the same way on screen in both.
				y = y * -1;
			}
			
			Physics.gravity = new Vector3(-y * GRAVITY_FORCE/8f, -GRAVITY_FORCE, 0);
		}
	}

	// Method to update its touch input using Unity Touch
	protected void TouchesUpdate () {

		// If the time is less than or equal to zero, means it's about
		// time to update the previousTouchPosition
		// The timer is reset right away
		bool updatePreviousTouchPosition = false;
		// The timer is reset once per frame, so every finger in this frame gets the same refresh
		// decision.
		if (prevPositionTimer <= 0) {
			updatePreviousTouchPosition = true;
			prevPositionTimer = PREVIOUS_POSITION_DELTA;
		}

		// The number of touches for current frame, up to initial defined maxFingers
		int touchCount = Input.touchCount;
		// Touches beyond maxFingers are ignored for this frame.
		if (touchCount > maxFingers)
			touchCount = maxFingers;

		// touchEnabled set to true by default,
		// Use SetTouchEnabled static method to toggle any class the has this controller in order to
		// Allows game key input to be disabled free
		if (!touchEnabled)
			touchCount = 0;

		// Loop the total count of touch filtered from above
		for (int i=0; i<touchCount; i++) {
			// Disable mouse once a real touch is detected
			ENABLE_MOUSE = false;

			// Get the current touch by number
			Touch t = Input.GetTouch(i);
			// Get the fingerId
			int fingerId = t.fingerId;
			// The modulo keeps touch slots inside 0..maxFingers-1, so a touch never writes the
			// mouse slot. With maxFingers = 6, fingerIds 0 and 6 share one slot.
			fingerId = fingerId % maxFingers;

			// Convert the position from Vector2 to Vector3 value
			Vector3 newPosition = t.position;

			// TouchPhase.Began
			// When a touch has first been detected
			if (t.phase == TouchPhase.Began) {
				touchBeganPositions[fingerId] = newPosition;
				TouchBegan(fingerId, newPosition);
				previousTouchPositions[fingerId] = newPosition;

			// TouchPhase.Moved and TouchPhase.Stationary 
			// TouchPhase.Moved: A finger has moved on the screen
			// TouchPhase.Stationary: A finger is touching the screen but hasn't moved since last frame
			} else if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary) {
				// Moved and Stationary both refresh the previous position when the timer allows
				// it, so holding a finger still also updates it.
				if (updatePreviousTouchPosition && fingerId < previousTouchPositions.Length) {
					previousTouchPositions[fingerId] = newPosition;
				}
				TouchMoved(fingerId, newPosition);

			// TouchPhase.Ended and TouchPhase.Canceled
			// TouchPhase.Ended: A finger was lifted off the screen
			// TouchPhase.Canceled: The system cancelled tracking for the touch
			} else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
				// The began position is not cleared here. The next Began on the same slot
				// overwrites it.
				TouchEnded(fingerId, newPosition);
			}
		}

		// If not using support mouse, ignore for this part
		if (ENABLE_MOUSE && touchEnabled) {
			// Set fingerId = maxFingers to ignore real touch input
			int fingerId = maxFingers;
			// Get the mouse position
			Vector3 newPosition = Input.mousePosition;

			// mouse start
			if (Input.GetMouseButtonDown(0)) {
				// The mouse goes through the same callbacks as a touch, using the reserved slot
				// maxFingers.
				touchBeganPositions[fingerId] = newPosition;
				TouchBegan(fingerId, newPosition);
				previousTouchPositions[fingerId] = newPosition;
			// mouse moved
			} else if (Input.GetMouseButton(0)) {
				if (updatePreviousTouchPosition) {
					previousTouchPositions[fingerId] = newPosition;
				}
				TouchMoved(fingerId, newPosition);
			// mouse ended
			} else if (Input.GetMouseButtonUp(0)) {
				TouchEnded(fingerId, newPosition);
			}
		}
	}

	// Protected method to handle the begin touch process
	// it will pass the processes to PlayScene class
	protected void TouchBegan (int iTouchIndex, Vector3 iTouchPosition) {
        PlayScene.instance.TouchBegan(iTouchIndex, iTouchPosition);
	}

	// Protected method to handle the touch moved process
	// it will pass the processes to PlayScene class
	protected void TouchMoved (int iTouchIndex, Vector3 iTouchPosition) {
		if (iTouchIndex < touchBeganPositions.Length)
            PlayScene.instance.TouchMoved(iTouchIndex, touchBeganPositions[iTouchIndex], iTouchPosition);
	}

	// Protected method to handle the touch end process
	// it will pass the processes to PlayScene class
	protected void TouchEnded (int iTouchIndex, Vector3 iTouchPosition) {
		if (iTouchIndex < touchBeganPositions.Length)
            PlayScene.instance.TouchEnded(iTouchIndex, touchBeganPositions[iTouchIndex], iTouchPosition);
	}

	
	// Static SetTouchEnabled
	// If true then will read touchCount on update cycle
	public static void SetTouchEnabled (bool iEnable) {
		touchEnabled = iEnable;
		print ("CALVIRA: Set touch enabled:" + iEnable);
	}

	// SetGravity
	public static void SetGravity(float gravity){
		// Zero turns tilt off and sets Physics.gravity to zero, so nothing falls. Any other value
		// turns tilt back on, and the next Update applies it.
		if(gravity == 0)
		{
			useGravity = false;
			GRAVITY_FORCE = gravity;
			Physics.gravity = Vector3.zero;
		}
		else
		{
			useGravity = true;
			GRAVITY_FORCE = gravity;
		}
	}
}

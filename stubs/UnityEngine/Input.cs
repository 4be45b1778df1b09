// Stand-in for the Unity engine's input, time, application and log: the host (the example, a test) sets what the device would deliver.
namespace UnityEngine {

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// Holds the current frame's input.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		// The left button's state this frame: pressed, held (pressed included) and released.
		public static bool mouseButtonDown, mouseButton, mouseButtonUp;
		public static Vector3 acceleration;

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int iIndex) {
			return touches[iIndex];
		}

		public static bool GetMouseButtonDown (int iButton) {
			return iButton == 0 && mouseButtonDown;
		}

		public static bool GetMouseButton (int iButton) {
			return iButton == 0 && mouseButton;
		}

		public static bool GetMouseButtonUp (int iButton) {
			return iButton == 0 && mouseButtonUp;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Application {
		public static bool isEditor = false;
		public static string persistentDataPath = ".";
		public static bool genuineCheckAvailable = false;
		public static bool genuine = true;
	}

	public static class Debug {
		public static void Log (object iMessage) {
			System.Console.WriteLine(iMessage);
		}

		public static void LogWarning (object iMessage) {
			System.Console.WriteLine("Warning: " + iMessage);
		}

		public static void LogError (object iMessage) {
			System.Console.WriteLine("Error: " + iMessage);
		}
	}
}

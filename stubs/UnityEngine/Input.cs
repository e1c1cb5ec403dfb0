// Stand-in for the Unity engine: input, camera, screen and time. The host sets each frame's input
// in Input's fields before it runs the frame.
namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Ended }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool mouseDown, mouseHeld, mouseUp, escape, escapeBefore;
		public static Vector3 mousePosition;
		public static int touchCount;
		public static Touch touch;

		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
		public static Touch GetTouch(int index) { return touch; }
		public static bool GetKey(KeyCode key) { return escape; }
		public static bool GetKeyDown(KeyCode key) { return escape && !escapeBefore; }
	}

	/// An orthographic camera 20 units tall on a 720 x 1280 screen: 64 pixels a unit.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject found = Engine.scene.Find(o => o.tag == "MainCamera");
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(transform.position.x + (position.x - Screen.width / 2) / 64f, transform.position.y + (position.y - Screen.height / 2) / 64f, transform.position.z);
		}
	}

	public static class Screen
	{
		public const int width = 720, height = 1280;
	}

	public static class Time
	{
		public const float deltaTime = Engine.frameTime;
	}
}

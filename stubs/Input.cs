// Stand-in for the game engine's input: touches, tilt and the back key, set by the host (the
// start's typed commands or a test).
namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static Vector2[] touches = new Vector2[0];
		static KeyCode pressed;
		static long pressedFrame = -1;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return new Touch { position = touches[index] }; }
		/// <summary>Set by the host.</summary>
		public static Vector3 acceleration { get; set; }
		public static bool GetKeyDown(KeyCode key) { return key == pressed && Loop.frame == pressedFrame; }

		/// <summary>Host: the fingers down from the next frame on (none lifts them).</summary>
		public static void SetTouches(params Vector2[] points) { touches = points; }

		/// <summary>Host: the key goes down in the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			pressed = key;
			pressedFrame = Loop.frame + 1;
		}
	}
}

// Stand-in for the game engine's rendering, UI, text and sound: state only, nothing is drawn or
// heard.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color;
	}

	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class MeshRenderer : Component
	{
		public bool enabled = true;
		public Material material;
		/// <summary>
		/// In Unity, isVisible means some camera renders it; here it only means enabled and active.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Behaviour { }

	public class GraphicRaycaster : Behaviour { }

	/// <summary>The value is kept within minValue..maxValue.</summary>
	public class Slider : Behaviour
	{
		float min, max = 1, current;
		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		public float value { get { return current; } set { current = System.Math.Clamp(value, min, System.Math.Max(min, max)); } }
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.Behaviour
	{
		public string text = "";
	}
}

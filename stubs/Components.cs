// Stand-in for the Unity engine's cameras, sound, animation, trails, colliders and script attributes
// (namespace UnityEngine) and its UI image and text (UnityEngine.UI). It is not the engine: nothing
// is drawn or heard; each keeps the state that the scripts set and read.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;

		/// <summary>
		/// The camera of the active object tagged MainCamera, or null.
		/// </summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}

		/// <summary>
		/// A plain orthographic projection: pixels from the screen's bottom left, z the depth.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var scale = Screen.height / (2f * orthographicSize);
			var d = position - transform.position;
			return new Vector3(d.x * scale + Screen.width / 2f, d.y * scale + Screen.height / 2f, d.z);
		}
	}

	/// <summary>
	/// A sound: Play prints it and it plays until Stop.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + gameObject.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// Remembers the clip last played.
	/// </summary>
	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation)
		{
			playing = animation;
		}
	}

	public class TrailRenderer : Behaviour
	{
	}

	/// <summary>
	/// A box around the object's position: center offset, size, and whether it only triggers.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
	}

	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// An image whose fill, 0 to 1, draws a bar.
	/// </summary>
	public class Image : Behaviour
	{
		float fill = 1f;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Text : Behaviour
	{
		public string text;
	}
}

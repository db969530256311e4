// Stand-in for Unity's scene objects (UnityEngine): game objects, their components and transforms,
// renderers, textures, text meshes, audio sources and an orthographic camera, with only the members
// that the game's scripts and the example call. Nothing is rendered or played: each keeps its state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame, this stub detaches and destroys
		/// the object and its children at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				gameObject.transform.parent = null;
				foreach (Transform t in gameObject.transform.Descendants())
				{
					t.gameObject.destroyed = true;
					Engine.objects.Remove(t.gameObject);
				}
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		// Unity's comparison: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return (aNull || bNull) ? (aNull && bNull) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		public bool active = true;

		public Transform transform;

		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		// A name, or a path from a root ("/A/B") or from any object ("A/B"); active objects only.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
			foreach (GameObject root in Engine.objects.ToArray())
			{
				if (!root.active || root.name != parts[0] || (name.StartsWith("/") && root.transform.parent != null))
				{
					continue;
				}
				Transform t = root.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
				{
					t = t.FindChild(parts[i]);
					t = (t != null && t.gameObject.active) ? t : null;
				}
				if (t != null)
				{
					return t.gameObject;
				}
			}
			return null;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// This stub adds the component without calling Awake, unlike Unity, which wakes a
			// MonoBehaviour on an active object during AddComponent.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in transform.Descendants())
			{
				t.gameObject.active = state;
			}
		}

		public void SendMessage(string methodName)
		{
			Engine.Send(this, methodName, new object[0], true);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.Send(this, methodName, new object[] { value }, true);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return (Renderer)GetComponent(typeof(Renderer)); }
		}

		// Unity 3's old flag: its game object's active state.
		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			Engine.StartCoroutine(routine);
		}

		public void StartCoroutine_Auto(System.Collections.IEnumerator routine)
		{
			Engine.StartCoroutine(routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Vector3 localScale = new Vector3(1, 1, 1);

		private Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		// The parent's position plus localPosition.
		public Vector3 position
		{
			// This stub adds parent positions and ignores rotation and scale, which Unity's world
			// position takes into account.
			get { return (parent == null) ? localPosition : parent.position + localPosition; }
			set { localPosition = (parent == null) ? value : value - parent.position; }
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.gameObject.name == name);
		}

		internal List<Transform> Descendants()
		{
			List<Transform> all = new List<Transform> { this };
			foreach (Transform child in children)
			{
				all.AddRange(child.Descendants());
			}
			return all;
		}
	}

	public class Texture : Object
	{
		public int width;

		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Font : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";

		public Font font;

		public float characterSize = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public bool isPlaying;

		public void Play()
		{
			// In this stub isPlaying stays true until Stop, whereas Unity clears it when the clip
			// ends.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	// An orthographic camera looking down the z axis.
	public class Camera : Behaviour
	{
		public float orthographicSize = 10;

		public static Camera main
		{
			get
			{
				// This stub takes the first object with any Camera, whereas Unity picks the first
				// enabled camera tagged MainCamera.
				foreach (GameObject gameObject in Engine.objects)
				{
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null)
					{
						return camera;
					}
				}
				return null;
			}
		}

		// Pixels from the bottom left, as Unity gives them.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixelsPerUnit = Screen.height / (2 * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3(Screen.width * 0.5f + offset.x * pixelsPerUnit, Screen.height * 0.5f + offset.y * pixelsPerUnit, offset.z);
		}
	}
}

// Stand-in for the Unity engine (not on this machine): objects, game objects, components, scripts
// and transforms, with only the members the game's scripts call. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) Engine.DestroyObject(go);
			else if (obj != null) obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		/// <summary>Copies a game object's whole hierarchy with its components into the scene.</summary>
		public static Object Instantiate(Object original)
		{
			// Only a game object can be cloned here, because any other object fails the cast;
			// Unity also accepts a component, clones its whole game object and returns the copy's
			// matching component.
			return Engine.Clone((GameObject)original);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		internal bool kept, inScene;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform trans;

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			trans.gameObject = this;
			components.Add(trans);
			Engine.Register(this);
		}

		public Transform transform { get { return trans; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Turning an object off only clears the flag here; Unity also calls OnDisable on the
			// object's scripts.
			active = value;
			if (value) Engine.AwakeTree(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T) return c as T;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T) found.Add(c as T);
			return found.ToArray();
		}

		/// <summary>Adds a component; in a running scene an active object's script wakes at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Added(this);
			return c;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Invoke((MonoBehaviour)c, methodName);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that was never defined just matches nothing and gives null here, unlike Unity,
			// which throws.
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		/// <summary>
		/// The name is copied once when the component is attached, so renaming the object later
		/// leaves it stale; in Unity a component's name is always its game object's name.
		/// </summary>
		public GameObject gameObject { get { return owner; } internal set { owner = value; name = value.name; } }
		public Transform transform { get { return owner.transform; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Collider collider { get { return owner.collider; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Engine.Output("log " + message);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 scale = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				// Only world position and rotation survive reparenting; local scale stays as it
				// was, whereas Unity also adjusts it to keep the world scale.
				position = p;
				rotation = r;
			}
		}

		internal Transform root { get { return parentT == null ? this : parentT.root; } }

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = parentT == null ? new Vector3(1f, 1f, 1f) : parentT.lossyScale;
				return new Vector3(s.x * scale.x, s.y * scale.y, s.z * scale.z);
			}
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get
			{
				if (parentT == null) return localPos;
				Vector3 s = parentT.lossyScale;
				return parentT.rotation * new Vector3(localPos.x * s.x, localPos.y * s.y, localPos.z * s.z) + parentT.position;
			}
			set
			{
				if (parentT == null) { localPos = value; return; }
				Vector3 s = parentT.lossyScale;
				Vector3 v = parentT.rotation.Inverse() * (value - parentT.position);
				localPos = new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
			}
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : parentT.rotation.Inverse() * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Finds a descendant by a path of child names separated by "/".</summary>
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}
}

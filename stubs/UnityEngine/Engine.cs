// Stand-in for the Unity engine (not on this machine): the small loop that the host and the tests
// drive. It keeps the scene's objects, wakes and starts scripts, runs frames (one 0.02 s
// FixedUpdate and one Update each), resumes coroutines, loads scenes through a registry the host
// fills, and delivers the collisions that the host supplies in place of a physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		/// <summary>Where the engine's lines go: scene loads, clips played, pages opened, logs.</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>The scenes this code has, by name; each builds its objects into the scene.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		public static string SceneName { get; private set; }

		/// <summary>The scene's objects and those kept from earlier scenes; Destroy takes an object out at once.</summary>
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static bool loading, scriptsChanged;
		static string pendingLevel;
		static long frames;

		internal static double Now { get { return frames * (double)FrameTime; } }

		/// <summary>A copy of the live objects of the scene, with those kept from earlier scenes.</summary>
		public static List<GameObject> Objects { get { return new List<GameObject>(objects); } }

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
			scriptsChanged = true;
		}

		/// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
		public static void MakePrefab(GameObject root)
		{
			root.inScene = false;
			objects.Remove(root);
			foreach (Transform child in root.transform.children) MakePrefab(child.gameObject);
		}

		/// <summary>A component was added: the per-frame list takes it in, and a script in a running scene wakes.</summary>
		internal static void Added(GameObject go)
		{
			scriptsChanged = true;
			AwakeTree(go);
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
			go.destroyed = true;
			scriptsChanged = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
		}

		/// <summary>Calls Awake on the scripts of an active scene object and its children that have not woken.</summary>
		internal static void AwakeTree(GameObject go)
		{
			if (loading || !go.inScene || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.awoken)
				{
					mb.awoken = true;
					Invoke(mb, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(original, null, map);
			foreach (var pair in map)
			{
				if (pair.Key is Transform || !(pair.Key is Component)) continue;
				for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), map));
			}
			copy.name = original.name + "(Clone)";
			AwakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.SetActive(src.activeSelf);
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.parentT = parent;
			if (parent != null) parent.children.Add(go.transform);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			object mapped;
			if (v == null) return null;
			if (map.TryGetValue(v, out mapped)) return mapped;
			if (v is Material) return new Material((Material)v);
			Array a = v as Array;
			if (a != null && a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (a != null) return a.Clone();
			if (v is IDictionary) return Activator.CreateInstance(v.GetType(), v);
			return v;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (Step(c)) coroutines.Add(c);
			return c;
		}

		/// <summary>Runs a coroutine to its next yield; false once it has finished.</summary>
		static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				LogException(e);
				return false;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Now + (wait != null ? wait.seconds - 1e-6 : FrameTime / 2);
			return true;
		}

		/// <summary>Calls a script's method by name, private ones too, as Unity does; false if it has none.</summary>
		public static bool Invoke(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null || m.GetParameters().Length != args.Length) return false;
			try
			{
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
			return true;
		}

		public static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == name);
			return methods[(type, name)] = m;
		}

		static void LogException(Exception e)
		{
			StackFrame top = new StackTrace(e).GetFrame(0);
			MethodBase at = top == null ? null : top.GetMethod();
			Output("log " + e.GetType().Name + ": " + e.Message + (at == null ? "" : " (at " + at.DeclaringType.Name + "." + at.Name + ")"));
		}

		internal static void RequestLoad(string name)
		{
			pendingLevel = name;
		}

		/// <summary>Destroys every object, those kept across loads too, and clears the engine's state.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyObject(go);
			coroutines.Clear();
			ignored.Clear();
			pendingLevel = null;
			SceneName = null;
			frames = 0;
			Input.Reset();
			PlayerPrefs.Reload();
		}

		/// <summary>Destroys the scene's objects but those kept by DontDestroyOnLoad, then builds the named scene.</summary>
		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.kept) DestroyObject(go);
			SceneName = name;
			Output("scene " + name);
			Action build;
			loading = true;
			try
			{
				if (Scenes.TryGetValue(name, out build)) build();
				else Output("log this code has no scene \"" + name + "\": it loads as an empty scene");
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) AwakeTree(go);
		}

		/// <summary>
		/// One frame: Start where due, FixedUpdate, the UI's input (as NGUI's event handling, which
		/// runs in the Update phase), Update, coroutines, then a requested scene load.
		/// </summary>
		public static void Frame(Action uiInput = null)
		{
			if (scriptsChanged)
			{
				// Only scripts with a per-frame callback take part; labels and the like are skipped.
				scripts.Clear();
				foreach (GameObject go in objects)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && (FindMethod(c.GetType(), "Start") != null || FindMethod(c.GetType(), "FixedUpdate") != null || FindMethod(c.GetType(), "Update") != null))
							scripts.Add((MonoBehaviour)c);
				scriptsChanged = false;
			}
			Time.deltaTime = FrameTime;
			Time.time = (float)Now;
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (Runs(mb) && !mb.started)
				{
					mb.started = true;
					Invoke(mb, "Start");
				}
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (Runs(mb) && mb.started) Invoke(mb, "FixedUpdate");
			if (uiInput != null) uiInput();
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (Runs(mb) && mb.started) Invoke(mb, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!Runs(c.owner)) coroutines.Remove(c);
				else if (Now >= c.resumeAt && !Step(c)) coroutines.Remove(c);
			}
			if (pendingLevel != null) LoadScene(pendingLevel);
			Input.EndFrame();
			frames++;
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;
		}

		/// <summary>A key ("space", "g", ...) or mouse button ("mouse 0") goes down; GetKeyDown sees it in the next frame.</summary>
		public static void Press(string key) { Input.Set(key, true); }

		/// <summary>A key or mouse button comes up; GetKeyUp sees it in the next frame.</summary>
		public static void Release(string key) { Input.Set(key, false); }

		/// <summary>Moves the pointer, in pixels from the bottom left of the 1024 x 768 screen.</summary>
		public static void MoveMouse(float x, float y) { Input.MoveMouse(x, y); }

		public static void SetAxis(string axis, float value) { Input.SetAxis(axis, value); }

		/// <summary>A collision between two objects: OnCollisionEnter on both, unless it is ruled out.</summary>
		public static bool Collide(GameObject a, GameObject b)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy || a.collider == null || b.collider == null) return false;
			if (ignored.Contains((a.collider, b.collider))) return false;
			if ((a.rigidbody != null && !a.rigidbody.detectCollisions) || (b.rigidbody != null && !b.rigidbody.detectCollisions)) return false;
			foreach (Component c in a.components.ToArray())
				if (c is MonoBehaviour) Invoke((MonoBehaviour)c, "OnCollisionEnter", new Collision(b));
			foreach (Component c in b.components.ToArray())
				if (c is MonoBehaviour) Invoke((MonoBehaviour)c, "OnCollisionEnter", new Collision(a));
			return true;
		}
	}
}

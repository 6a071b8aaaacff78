// Stand-in for the Unity engine: the host side that drives it. It holds the scene, runs a frame
// (Main and Start, Update, coroutines, animation and audio, LateUpdate, render callbacks, OnGUI),
// destroys objects and loads levels at the end of the frame, and delivers input and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double resumeAt; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		internal static string pendingLevel;

		/// <summary>Builds the named scene's objects after a level load, as the editor's scene would.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Set by Application.Quit; the host's loop ends.</summary>
		public static bool QuitRequested;

		/// <summary>An object outside the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear(); doomed.Clear(); routines.Clear();
			pendingLevel = null; SceneBuilder = null; QuitRequested = false;
			Time.Reset(); Input.Clear(); PlayerPrefs.DeleteAll(); Screen.SetResolution(640, 960, true);
			Application.loadedLevelName = ""; Physics.gravity = new Vector3(0, -9.81f, 0); RenderSettings.fog = false;
			QualitySettings.SetQualityLevel(0); LightmapSettings.lightProbes = null; GUI.color = Color.white; GUI.depth = 0; Random.seed = 0;
		}

		/// <summary>Loads the first scene at once.</summary>
		public static void Open(string level) { pendingLevel = level; LoadPending(); }

		/// <summary>Runs one frame that lasts the given seconds of real time.</summary>
		public static void Step(float seconds)
		{
			Time.Advance(seconds);
			StartPending();
			foreach (MonoBehaviour b in Running()) Call(b, "Update");
			foreach (Routine r in routines.ToArray()) Resume(r);
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) c.Tick(Time.deltaTime, seconds);
			foreach (MonoBehaviour b in Running()) Call(b, "LateUpdate");
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy && go.camera != null && go.camera.enabled) { Broadcast(go, "OnPreRender", false); Broadcast(go, "OnPostRender", false); }
			foreach (MonoBehaviour b in Running()) Call(b, "OnGUI");
			foreach (Object o in doomed.ToArray()) DestroyNow(o);
			doomed.Clear();
			if (pendingLevel != null) LoadPending();
			Input.Clear();
		}

		/// <summary>Runs frames of the given length for the given game seconds of real time.</summary>
		public static void Run(float seconds, float step = 1f / 60)
		{
			for (int i = 0, n = (int)Math.Round(seconds / step); i < n && !QuitRequested; i++) Step(step);
		}

		public static void PressKey(KeyCode key) { Input.keys.Add(key); }
		public static void SetTouches(params Touch[] touches) { Input.current = touches; }

		/// <summary>Sends a trigger message (OnTriggerEnter, OnTriggerStay, OnTriggerExit) to both objects, each with the other's collider.</summary>
		public static void Trigger(string message, GameObject a, GameObject b)
		{
			// A missing Collider is added to either object so the message has one to pass; Unity
			// sends trigger messages only between objects that have colliders.
			Collider ca = ColliderOf(a), cb = ColliderOf(b);
			a.SendMessage(message, cb);
			if (b) b.SendMessage(message, ca);
		}
		public static void Collide(GameObject a, GameObject b, int contacts)
		{
			// Each side gets a Collision that holds only a count of empty contact points, unlike
			// Unity's, which describes the hit.
			a.SendMessage("OnCollisionEnter", new Collision(new ContactPoint[contacts]));
			b.SendMessage("OnCollisionEnter", new Collision(new ContactPoint[contacts]));
		}
		static Collider ColliderOf(GameObject go) { return go.GetComponent<Collider>() ?? go.AddComponent<Collider>(); }

		static void LoadPending()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.kept) DestroyNow(go);
			Application.loadedLevelName = level;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try { if (SceneBuilder != null) SceneBuilder(level); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) Wake(go);
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && ((MonoBehaviour)c).enabled) list.Add((MonoBehaviour)c);
			return list;
		}

		static void StartPending()
		{
			for (bool again = true; again; )
			{
				again = false;
				// Main is called right before Start here, which Unity does not do for scripts.
				foreach (MonoBehaviour b in Running())
					if (!b.started && !b.destroyed) { b.started = again = true; Call(b, "Main"); Call(b, "Start"); }
			}
		}

		internal static void Wake(GameObject go)
		{
			if (!go.inScene || building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.awoken || b.destroyed) continue;
				b.awoken = true;
				Call(b, "Awake");
				if (b.enabled) Call(b, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void Broadcast(GameObject go, string method, bool lifecycle, object value = null)
		{
			if (!lifecycle && !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed || (lifecycle && !(b.awoken && b.enabled))) continue;
				Call(b, method, value);
			}
			if (lifecycle) foreach (Transform child in go.transform.children.ToArray()) Broadcast(child.gameObject, method, true);
		}

		internal static void Call(MonoBehaviour b, string name, object value = null)
		{
			Type type = b.GetType();
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
				methods[key] = m;
			}
			if (m == null) return;
			object result;
			// An exception from a script method is rethrown with its own stack and ends the run;
			// Unity logs such an exception and goes on with the frame.
			try { result = m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { value } : null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}
		static void Resume(Routine r)
		{
			if (!routines.Contains(r)) return;
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); return; }
			if (Time.frameCount > r.frame && Time.time + 1e-5 >= r.resumeAt) Advance(r);
		}
		static void Advance(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = Time.frameCount;
			r.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		internal static GameObject Root(Object o)
		{
			Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			Object copy = original.Copy();
			GameObject go = copy is GameObject ? (GameObject)copy : copy is Component ? ((Component)copy).gameObject : null;
			if (go == null) return copy;
			if (position.HasValue) { go.transform.position = position.Value; go.transform.rotation = rotation.Value; }
			Wake(go);
			return copy;
		}

		internal static GameObject CopyTree(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyObject(original, map);
			Transform t = original.transform;
			copy.transform.localPosition = t.position; copy.transform.localRotation = t.rotation; copy.transform.localScale = t.localScale;
			foreach (Object o in map.Values)
			{
				if (!(o is MonoBehaviour)) continue;
				for (Type type = o.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(o) as Object;
						if (!ReferenceEquals(value, null) && map.ContainsKey(value)) f.SetValue(o, map[value]);
					}
			}
			return copy;
		}
		static GameObject CopyObject(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name, true);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component clone = (Component)c.MemberwiseCopy();
				clone.go = copy;
				if (clone is MonoBehaviour) { ((MonoBehaviour)clone).awoken = false; ((MonoBehaviour)clone).started = false; }
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = CopyObject(child.gameObject, map);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition; childCopy.transform.localRotation = child.localRotation; childCopy.transform.localScale = child.localScale;
			}
			return copy;
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
				{
					if (((MonoBehaviour)c).enabled && c.gameObject.activeInHierarchy) Call((MonoBehaviour)c, "OnDisable");
					Call((MonoBehaviour)c, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => r.owner == c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			Broadcast(go, "OnDisable", true);
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
			foreach (Component c in go.components) c.destroyed = true;
			routines.RemoveAll(r => r.owner.gameObject == go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.destroyed = true;
			objects.Remove(go);
		}
	}
}

// Stand-in for the Unity engine: objects, components, the transform tree, behaviours and the
// host's frame. Unity is not rebuilt; this holds only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o)
		{
			return o is not null && !o.destroyed;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = Copy (source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy as T : copy.components [source.components.IndexOf (original as Component)] as T;
		}

		static GameObject Copy (GameObject source, Transform parent)
		{
			GameObject copy = new GameObject (source.name) { tag = source.tag };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copy.SetActive (source.activeSelf);
			foreach (Component component in source.components.Skip (1)) {
				// A shallow copy: fields pointing into the source tree still point there, while
				// Unity's Instantiate redirects such references to the copy.
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add (clone);
			}
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			// The scripts destroy only whole objects.
			GameObject gameObject = (GameObject)obj;
			// Even with no delay the object stays until the timer pass of a later Step; Unity
			// destroys it at the end of the current frame. A component passed here throws, where
			// Unity removes just that component.
			Host.Schedule (obj, t, () => {
				gameObject.transform.parent?.children.Remove (gameObject.transform);
				Host.Remove (gameObject);
			});
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			// Only the flag changes; Unity also sends OnEnable or OnDisable.
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// No Awake or OnEnable runs here; Unity calls them as the component is added.
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Host.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage (string methodName, object value = null)
		{
			// A message with no receiver is ignored here, where Unity by default logs an error.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Host.Schedule (this, time, () => Call (methodName, null));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Host.Schedule (this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine (routine));
		}

		internal void Call (string methodName, object value)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler (-MathF.Asin (d.y / d.magnitude) * 180 / MathF.PI, MathF.Atan2 (d.x, d.z) * 180 / MathF.PI, 0);
		}
	}

	// The host's part: it steps frames and clears the scene; physics, input, rendering and
	// animation events are sent by the host itself.
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<(float due, int frame, Object owner, Action action)> timers = new List<(float, int, Object, Action)> ();
		static int frame;
		// The label of the GUILayout button the host clicks during the next OnGUI.
		public static string click;

		internal static void Schedule (Object owner, float delay, Action action)
		{
			timers.Add ((Time.time + delay, frame, owner, action));
		}

		internal static void Remove (GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove (gameObject);
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			foreach (Transform child in gameObject.transform.children)
				Remove (child.gameObject);
		}

		public static void Step (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			void Each (Func<MonoBehaviour, bool> which, string methodName)
			{
				foreach (MonoBehaviour behaviour in live)
					if (behaviour && behaviour.gameObject.activeInHierarchy && which (behaviour))
						behaviour.Call (methodName, null);
			}
			Each (b => !b.started && (b.started = true), "Start");
			Each (b => true, "Update");
			Each (b => b.GetComponent<Animator> (), "OnAnimatorMove");
			Each (b => true, "LateUpdate");
			foreach (var timer in timers.Where (t => t.frame < frame && t.due <= Time.time).OrderBy (t => t.due).ToList ()) {
				timers.Remove (timer);
				if (timer.owner)
					timer.action ();
			}
		}

		public static void Reset ()
		{
			objects.Clear ();
			timers.Clear ();
			frame = 0;
			click = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.prefs.Clear ();
			Application.loadedLevelName = "";
			Camera.current = null;
			GUI.matrix = default;
			CrossPlatformInputManager.axes.Clear ();
			Advertisement.initialized = false;
			IAS_Manager.instance = null;
		}
	}
}

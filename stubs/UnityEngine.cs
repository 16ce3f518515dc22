// Stand-in for the Unity 4 engine (UnityEngine.dll): its objects, components and player loop, as far as
// the game's scripts call them. Nothing is drawn, collided or heard: a transform keeps its position and
// rotation through its parents (not its scale), and a sound "plays" for its clip's length.
// PlayerLoop is the host's side that Unity keeps to itself: the start (example/) registers its scenes
// and prefabs there and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			return Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, true, position, rotation);
		}

		public static void Destroy(Object obj, float t = 0)
		{
			// Casts to GameObject, so destroying a component throws InvalidCastException here,
			// while Unity removes just that component.
			PlayerLoop.destroys.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Time.time + t));
		}

		// Copies the hierarchy with its components; references inside it point at the copy.
		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original as GameObject ?? ((Component)original).gameObject, null, copies);
			foreach (Object clone in copies.Values)
				for (Type type = clone.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = field.GetValue(clone) as Object;
						if (value != null && copies.ContainsKey(value)) field.SetValue(clone, copies[value]);
					}
			if (place) {
				copy.transform.position = position;
				copy.transform.localRotation = rotation;
			}
			PlayerLoop.Enable(copy);
			return copies[original];
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components)
				if (!(component is Transform)) {
					Component clone = (Component)component.MemberwiseClone();
					clone.gameObject = copy;
					if (clone is Behaviour) ((Behaviour)clone).awoken = ((Behaviour)clone).started = false;
					copy.components.Add(clone);
					copies[component] = clone;
				}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; }
		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			// Deactivating sends nothing here, while Unity calls OnDisable on the object's enabled
			// scripts.
			if (!was && activeInHierarchy) PlayerLoop.Enable(this);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T) return (T)component;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake and OnEnable wait for the next Frame or Enable here; Unity runs them inside
			// AddComponent when the object is active.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage(string methodName)
		{
			// A message that no component handles is silently dropped here; Unity's SendMessage by
			// default logs an error for it.
			foreach (Component component in components.ToArray()) PlayerLoop.Send(component, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform mParent;

		// The world position stays when the parent changes, as in Unity.
		public Transform parent {
			get { return mParent; }
			set {
				Vector3 world = position;
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		internal Quaternion rotation { get { return mParent == null ? localRotation : mParent.rotation * localRotation; } }

		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Vector3 eulerAngles {
			set { localRotation = mParent == null ? Quaternion.Euler(value) : Quaternion.Inverse(mParent.rotation) * Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }

		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Takes the first enabled camera on an active object, with no tag check; Unity's
		/// Camera.main looks for the camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject o in PlayerLoop.objects) {
					Camera camera = o.GetComponent<Camera>();
					if (camera != null && camera.enabled && o.activeInHierarchy) return camera;
				}
				return null;
			}
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		float startTime;

		// Sound runs on unscaled time, as in Unity.
		public bool isPlaying { get { return playing && clip != null && (loop || PlayerLoop.realTime - startTime < clip.length); } }

		public void Play()
		{
			playing = true;
			startTime = PlayerLoop.realTime;
		}

		public void Stop() { playing = false; }
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Plays nothing here; Unity's Animation.Play starts the default clip.
		/// </summary>
		public void Play() { }
	}

	public class Material : Object
	{
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class PlayerLoop
	{
		public static float step = 0.02f;
		internal static float realTime;
		public static string sceneName;
		public static bool quit;
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		// What the player holds or presses for the next frame.
		public static List<KeyCode> keys = new List<KeyCode>();
		public static string guiButton;
		internal static string levelToLoad;
		internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		static List<Routine> routines = new List<Routine>();
		static int frameCount;
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		class Routine
		{
			public IEnumerator body;
			public int frame;
			public float wakeTime;
		}

		// Takes a hierarchy out of the scene: a prefab lives only in its copies.
		public static GameObject Prefab(GameObject root)
		{
			Remove(root);
			return root;
		}

		public static void LoadLevel(string name)
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			levelToLoad = null;
			sceneName = name;
			scenes[name]();
		}

		public static void Frame()
		{
			frameCount++;
			realTime += step;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in Live())
				if (!b.awoken) Wake(b);
			foreach (Behaviour b in Live())
				if (b.enabled && !b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Send(b, "Start");
				}
			foreach (Behaviour b in Live())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy) Send(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frameCount && Time.time >= r.wakeTime) Resume(r);
			foreach (Behaviour b in Live())
				if (b.enabled) Send(b, "OnGUI");
			keys.Clear();
			guiButton = null;
			foreach (KeyValuePair<GameObject, float> d in destroys.ToArray())
				if (Time.time >= d.Value) {
					destroys.Remove(d);
					// Removed objects get no OnDisable or OnDestroy here, unlike Unity.
					Remove(d.Key);
				}
			if (levelToLoad != null) LoadLevel(levelToLoad);
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - step / 2 && !quit; t += step) Frame();
		}

		static List<Behaviour> Live()
		{
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is Behaviour) live.Add((Behaviour)c);
			return live;
		}

		static void Remove(GameObject o)
		{
			objects.Remove(o);
			foreach (Transform child in o.transform.children) Remove(child.gameObject);
		}

		static void Wake(Behaviour b)
		{
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled) Send(b, "OnEnable");
		}

		// An object that becomes active in the scene: Awake once, then OnEnable.
		internal static void Enable(GameObject o)
		{
			if (!objects.Contains(o) || !o.activeInHierarchy) return;
			foreach (Component c in o.components.ToArray())
				if (c is Behaviour && !((Behaviour)c).awoken) Wake((Behaviour)c);
				else if (c is Behaviour && ((Behaviour)c).enabled) Send(c, "OnEnable");
			foreach (Transform child in o.transform.children.ToArray()) Enable(child.gameObject);
		}

		// Calls a script's message method; one that returns IEnumerator runs as a coroutine.
		internal static void Send(Component c, string methodName)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(c.GetType(), methodName);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = key.Key.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null) return;
			// An exception from a script propagates out of Frame and ends the host here; Unity
			// logs it and goes on with the other scripts.
			IEnumerator body = method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null) as IEnumerator;
			if (body != null) {
				Routine r = new Routine { body = body };
				routines.Add(r);
				Resume(r);
			}
		}

		static void Resume(Routine r)
		{
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frameCount;
			r.wakeTime = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}
}

// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): the members that the scripts call, by Unity 3's rules. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownName = "";
		internal bool destroyed, kept;

		public virtual string name { get => ownName; set => ownName = value; }

		// Unity's null: a destroyed object is false and equals null.
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		internal Object Clone() => (Object)MemberwiseClone();

		public static void Destroy(Object obj) => Host.destroying.Add(obj);
		public static void DontDestroyOnLoad(Object target) => target.kept = true;
		/// <summary>
		/// Only a GameObject can be copied here, and passing a component throws an invalid cast;
		/// Unity also instantiates a component by copying its whole object.
		/// </summary>
		public static Object Instantiate(Object original) => Host.Copy((GameObject)original);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Host.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		// Unity 3: the object's own flag, not inherited from its parents.
		public bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();

		/// <summary>
		/// Does what Unity's serializer does to a new script: null public fields of [Serializable]
		/// classes get an instance, null arrays an empty one, null strings "".
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = field.FieldType;
				if (field.IsDefined(typeof(NonSerializedAttribute), false) || field.GetValue(component) != null) continue;
				if (t == typeof(string)) field.SetValue(component, "");
				else if (t.IsArray) field.SetValue(component, System.Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsClass && t != typeof(object) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false))
					field.SetValue(component, Activator.CreateInstance(t));
			}
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			Host.Send(new[] { this }, methodName, value, options);

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			Host.Send(transform.Tree().Select(t => t.gameObject), methodName, parameter, options);

		public static GameObject Find(string name)
		{
			if (!name.Contains('/')) return Host.objects.FirstOrDefault(o => o.active && o.name == name);
			string[] path = name.Trim('/').Split('/');
			Transform found = Host.objects.FirstOrDefault(o => o.active && o.transform.parent == null && o.name == path[0])?.transform;
			foreach (string step in path.Skip(1)) found = found?.Find(step);
			return found != null && found.gameObject.active ? found.gameObject : null;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Renderer renderer => gameObject.renderer;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Camera camera => gameObject.camera;
		public AudioSource audio => gameObject.audio;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component[] GetComponentsInChildren(Type type) =>
			transform.Tree().Where(t => t.gameObject.active).SelectMany(t => t.gameObject.components).Where(type.IsInstanceOfType).ToArray();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			gameObject.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: switching it calls no OnEnable or OnDisable, as Unity's property
		/// does. Host reads it only to pick which scripts get Start and the update calls.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		/// <summary>
		/// As in Unity, the world position, rotation and scale are kept.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				localScale = Divide(s, value == null ? new Vector3(1, 1, 1) : value.lossyScale);
			}
		}

		Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			if (parentTransform != null) point = parentTransform.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(localRotation) * (point - localPosition), localScale);
		}

		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

		/// <summary>
		/// Looks only among direct children for an exact name, while Unity's Transform.Find also
		/// accepts a path such as "a/b".
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));
	}
}

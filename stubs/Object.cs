// A plain stand-in for the Unity engine (not Unity's code): objects, game objects, components,
// behaviours and transforms, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null and is false.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => !(o is null || o.destroyed);
		/// <summary>
		/// Equals here is plain reference equality, so a destroyed object does not equal null,
		/// unlike Unity, whose Equals compares as == does.
		/// </summary>
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => base.GetHashCode ();
		public override string ToString () => name;

		// Copies the game object with its children and components; fields that point into the
		// original's hierarchy point into the copy's. The copy is a root object in the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copies = new Dictionary<Object, Object> ();
			GameObject copy = source.CopyTree (copies);
			foreach (Component component in copies.Values.OfType<Component> ().ToList ())
				component.PointInto (copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj) => Destroy (obj, 0);
		public static void Destroy (Object obj, float t)
		{
			if (obj)
				Engine.DestroyLater (obj, t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true, isAsset;
		internal readonly List<Component> components = new ();
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public bool active { set => SetActive (value); }
		/// <summary>
		/// Only the flag changes here, while Unity also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		internal bool inScene => !destroyed && !transform.root.gameObject.isAsset;

		public AudioSource audio => GetComponent<AudioSource> ();
		public Animation animation => GetComponent<Animation> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Camera camera => GetComponent<Camera> ();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem> ();

		public T AddComponent<T> () where T : Component, new() => (T)Attach (new T ());
		internal Component Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : Component => (T)GetComponent (typeof (T));
		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);
		public Component[] GetComponentsInChildren (Type type)
		{
			if (!activeInHierarchy)
				return new Component[0];
			return components.Where (type.IsInstanceOfType)
				.Concat (transform.children.SelectMany (child => child.gameObject.GetComponentsInChildren (type))).ToArray ();
		}

		// Calls the named public method on every script of the object, as an animation event does.
		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				received |= Engine.Call (script, methodName);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// The name is compared as a whole here, so a name holding '/' is not read as a hierarchy
		/// path as it is in Unity.
		/// </summary>
		public static GameObject Find (string name) => Engine.Live ().FirstOrDefault (o => o.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Live ().Where (o => o.tag == tag).ToArray ();

		internal GameObject CopyTree (Dictionary<Object, Object> copies)
		{
			var copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			copies [this] = copy;
			copies [transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Skip (1))
				copies [component] = copy.Attach (component.Copy ());
			foreach (Transform child in transform.children)
				child.gameObject.CopyTree (copies).transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Camera camera => gameObject.camera;

		internal virtual Component Copy ()
		{
			var copy = (Component)MemberwiseClone ();
			copy.started = false;
			return copy;
		}

		internal void PointInto (Dictionary<Object, Object> copies)
		{
			for (Type type = GetType (); type != typeof (Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (field.GetValue (this) is Object value && copies.TryGetValue (value, out Object copy))
						field.SetValue (this, copy);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (!value && this is MonoBehaviour script)
					Engine.Disable (script);
				isEnabled = value;
			}
		}
		internal bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) => Engine.Schedule (this, methodName, time, 0);
		public void InvokeRepeating (string methodName, float time, float repeatRate) => Engine.Schedule (this, methodName, time, repeatRate);
		public void CancelInvoke (string methodName) => Engine.Unschedule (this, methodName);
		public Coroutine StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (this, routine);
		public static void print (object message) => Debug.Log (message);
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	/// <summary>
	/// This attribute has no effect here because AddComponent adds no required component, unlike
	/// Unity, which adds the named component when the script is added.
	/// </summary>
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent) { }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new ();

		// Here setting the parent keeps the local pose (the scenes are built in local coordinates).
		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
		public Transform root => parentTransform is null ? this : parentTransform.root;

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.TransformPoint (localPosition);
			set => localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint (value);
		}
		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = (parentTransform is null ? value : Quaternion.Inverse (parentTransform.rotation) * value).Normalized ();
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler (value); }
		internal Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale);

		internal Vector3 TransformPoint (Vector3 point)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale (localScale, point);
			return parentTransform is null ? local : parentTransform.TransformPoint (local);
		}
		internal Vector3 InverseTransformPoint (Vector3 point)
		{
			if (parentTransform is not null)
				point = parentTransform.InverseTransformPoint (point);
			Vector3 v = Quaternion.Inverse (localRotation) * (point - localPosition);
			return new Vector3 (v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		public Vector3 TransformDirection (float x, float y, float z) => TransformDirection (new Vector3 (x, y, z));
		public void Translate (Vector3 translation) => position += TransformDirection (translation);
		public void Rotate (float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
	}
}

// Plain stand-in for the Unity engine (not to be had here): scene objects and their components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// As in Unity, a destroyed object reads as false and compares equal to null.
		/// </summary>
		public static implicit operator bool (Object obj) => !Dead (obj);
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || Dead (a) && Dead (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => ReferenceEquals (this, other);
		public override int GetHashCode () => base.GetHashCode ();
		static bool Dead (Object obj) => ReferenceEquals (obj, null) || obj.destroyed;

		/// <summary>
		/// Takes effect at once here, while Unity destroys the object only after the current
		/// frame's update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject gameObject) {
				Engine.objects.Remove (gameObject);
				gameObject.components.ForEach (c => c.destroyed = true);
			} else if (obj is Component component)
				component.gameObject.components.Remove (component);
			if (!ReferenceEquals (obj, null))
				obj.destroyed = true;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.components.Clear ();
			foreach (Component component in source.components)
				component.CopyTo (copy);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();

		/// <summary>
		/// A new object joins the running scene.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform => GetComponent<Transform> ();
		public Animation animation => GetComponent<Animation> ();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem> ();

		/// <summary>
		/// Matches any object in the scene by exact name, while Unity skips inactive objects and
		/// reads a '/' in the name as a path.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name);

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => (T)components.Find (c => c is T);

		public Component GetComponent (string type) => components.Find (c => c.GetType ().Name == type);

		/// <summary>
		/// A message that no behaviour handles is dropped silently here, while Unity's default
		/// requires a receiver and logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform => gameObject.transform;

		internal void CopyTo (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			copy.started = false;
			owner.components.Add (copy);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public void Translate (Vector3 translation) => position = position + translation;

		public void Rotate (Vector3 eulerAngles) => rotation.eulerAngles = rotation.eulerAngles + eulerAngles;
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}

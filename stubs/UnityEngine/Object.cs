// Stands in for Unity's Object, GameObject, Component and MonoBehaviour: only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Clones the original's GameObject with copies of its components and their field values.
		// The example keeps prefabs as inactive objects; a clone starts active.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject (source.name + "(Clone)");
			clone.tag = source.tag;
			foreach (Component component in source.components) {
				Component copy = component is Transform ? clone.transform : (Component)Activator.CreateInstance (component.GetType ());
				for (Type type = component.GetType (); type != typeof (Component) && type != typeof (MonoBehaviour); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue (copy, field.GetValue (component));
				if (copy != clone.transform) {
					copy.gameObject = clone;
					clone.components.Add (copy);
				}
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Wake (clone);
			return original is GameObject ? clone : clone.components [source.components.IndexOf ((Component)original)];
		}

		// Removes the object from the level, after t seconds when t is given.
		public static void Destroy (GameObject obj, float t = 0f)
		{
			Engine.Destroy (obj, t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool destroyed;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		// The first active object of the loaded level with that name.
		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.activeSelf && o.name == name);
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			Engine.Wake (this);
			return component;
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			Engine.Wake (this);
		}

		// Calls the named method on every script of the object that has it.
		public void SendMessage (string methodName)
		{
			foreach (Component component in components.ToArray ())
				if (component is MonoBehaviour script)
					Engine.Call (script, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		// Unity's console: standard error.
		public static void print (object message)
		{
			Console.Error.WriteLine (message);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.Invoke (this, methodName, time);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.StartCoroutine (this, methodName);
		}
	}
}

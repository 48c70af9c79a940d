// Stand-in for the Unity engine: scene objects, components, cloning and the messages Unity sends.
// Only what the game's scripts, the other stand-ins and the player call. Destroy takes effect at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name
		{
			get { return this is Component component ? component.gameObject.objectName : objectName; }
			set { if (this is Component component) component.gameObject.objectName = value; else objectName = value; }
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => Cloner.Clone(original);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T clone = Cloner.Clone(original);
			Transform transform = clone is GameObject gameObject ? gameObject.transform : ((Component)(Object)clone).transform;
			transform.localPosition = position;
			transform.localRotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// A Transform is ignored without a word here, while Unity logs an error for an attempt
			// to destroy one.
			if (obj == null || obj is Transform)
				return;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				(component as MonoBehaviour)?.Refresh();
			}
			else
			{
				GameObject root = (GameObject)obj;
				List<GameObject> all = root.Subtree().ToList();
				all.ForEach(g => g.destroyed = true);
				MonoBehaviour.Refresh(root);
				root.transform.parent?.children.Remove(root.transform);
				foreach (GameObject g in all)
				{
					GameObject.scene.Remove(g);
					g.components.ForEach(c => c.destroyed = true);
				}
			}
			EngineHost.Unschedule(m => m.destroyed);
		}

		public static T FindObjectOfType<T>() where T : Object =>
			GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			scene.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			MonoBehaviour.Refresh(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component component = Add((Component)Activator.CreateInstance(type, true));
			MonoBehaviour.Refresh(this);
			return component;
		}

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>
		/// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		internal IEnumerable<GameObject> Subtree() =>
			new[] { this }.Concat(transform.children.ToList().SelectMany(child => child.gameObject.Subtree()));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				SetParent(value);
				MonoBehaviour.Refresh(gameObject);
			}
		}

		internal void SetParent(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}

		// A name, or a path of names split by '/', among the children.
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
				if ((found = found.children.FirstOrDefault(child => child.name == part)) == null)
					return null;
			return found;
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				isEnabled = value;
				MonoBehaviour.Refresh(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		bool awoken;
		internal bool live;
		internal bool started;

		public void Invoke(string methodName, float time) => EngineHost.Schedule(this, methodName, time);
		public void CancelInvoke(string methodName) => EngineHost.Unschedule(m => m == this, methodName);

		// Sends Awake, OnEnable and OnDisable where a change of activity calls for them.
		internal static void Refresh(GameObject root)
		{
			foreach (GameObject g in root.Subtree().ToList())
				foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToList())
					behaviour.Refresh();
		}

		internal void Refresh()
		{
			bool active = !destroyed && gameObject.activeInHierarchy;
			if (active && !awoken)
			{
				awoken = true;
				Send("Awake");
			}
			if (live != (active && isEnabled))
			{
				live = !live;
				Send(live ? "OnEnable" : "OnDisable");
			}
		}

		// Calls the method of that name on the most derived class that declares one; an exception is logged.
		internal void Send(string message, bool required = false)
		{
			Type type = GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages[(type, message)] = method;
			}
			if (method == null)
			{
				if (required)
					Debug.Log("Trying to Invoke method: " + type.Name + "." + message + " couldn't be called.");
				return;
			}
			try
			{
				method.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}

	// Instantiate's copy of a hierarchy: references into the copied hierarchy point at the copy's own.
	static class Cloner
	{
		public static T Clone<T>(T original) where T : Object
		{
			GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(root, map);
			copy.name = root.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform))
					foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						field.SetValue(pair.Value, CloneValue(field.GetValue(from), map));
			MonoBehaviour.Refresh(copy);
			return (T)map[original];
		}

		static GameObject Copy(GameObject from, Dictionary<Object, Object> map)
		{
			var to = new GameObject(from.name) { tag = from.tag, active = from.active };
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localScale = from.transform.localScale;
			to.transform.localRotation = from.transform.localRotation;
			foreach (Component component in from.components.Skip(1))
			{
				Component copy = to.Add((Component)Activator.CreateInstance(component.GetType(), true));
				if (component is Behaviour behaviour)
					((Behaviour)copy).isEnabled = behaviour.isEnabled;
				map[component] = copy;
			}
			foreach (Transform child in from.transform.children)
				Copy(child.gameObject, map).transform.SetParent(to.transform);
			return to;
		}

		static object CloneValue(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case null:
					return null;
				case Object obj:
					return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
				case Delegate call:
					return call.Target is Object target && map.TryGetValue(target, out Object mappedTarget)
						? Delegate.CreateDelegate(call.GetType(), mappedTarget, call.Method) : call;
				case Array array:
					var arrayCopy = (Array)array.Clone();
					for (int i = 0; i < array.Length; i++)
						arrayCopy.SetValue(CloneValue(array.GetValue(i), map), i);
					return arrayCopy;
				case IList list when value.GetType().IsGenericType:
					var listCopy = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list)
						listCopy.Add(CloneValue(item, map));
					return listCopy;
			}
			Type type = value.GetType();
			if (!type.IsClass || !type.IsDefined(typeof(SerializableAttribute), false) || type.FullName.StartsWith("System."))
				return value;
			object copy = Activator.CreateInstance(type, true);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				field.SetValue(copy, CloneValue(field.GetValue(value), map));
			return copy;
		}
	}
}

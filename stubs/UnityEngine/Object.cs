// Stand-in for the Unity engine, which can't be had here: objects, components and transforms,
// written plainly from what the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int ids;
		internal int id = ++ids;
		string own_name;
		public virtual string name { get => own_name; set => own_name = value; }

		internal virtual Object Clone()
		{
			Object copy = (Object)MemberwiseClone();
			copy.id = ++ids;
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, copies);
			foreach (Object made in copies.Values)
				if (made is Component component)
					Remap(component, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Enter(copy);
			return copies[original];
		}

		// Points the copy's references into the original's hierarchy at their copies, as Unity does.
		static void Remap(Component component, Dictionary<Object, Object> copies)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(component);
					if (value is Object target && copies.TryGetValue(target, out Object copy))
						field.SetValue(component, copy);
					else if (value is Array array)
					{
						Array own = (Array)array.Clone();
						for (int i = 0; i < own.Length; i++)
							if (own.GetValue(i) is Object item && copies.TryGetValue(item, out Object itemCopy))
								own.SetValue(itemCopy, i);
						field.SetValue(component, own);
					}
				}
		}

		public static void Destroy(Object obj)
		{
			// The cast lets only a GameObject be destroyed here, and a Component throws
			// InvalidCastException; Unity's Destroy also takes a component and then removes just
			// that component.
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default;
			T own = GetComponent<T>();
			if (own != null)
				return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default;
		}

		public static GameObject Find(string name)
		{
			return Engine.Live().FirstOrDefault(o => o.name == name);
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = (GameObject)Clone();
			copies[this] = copy;
			copy.components = new List<Component>();
			foreach (Component component in components)
			{
				Component made = (Component)component.Clone();
				made.gameObject = copy;
				copy.components.Add(made);
				copies[component] = made;
			}
			copy.transform = (Transform)copies[transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			parent?.children.Add(copy.transform);
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.activeInHierarchy ? t.GetComponent<T>() : default;
				if (found != null)
					return found;
			}
			return default;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Object Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		Vector3 offset;
		public Quaternion rotation = Quaternion.identity;

		// World position: the parent's plus this transform's own offset.
		public Vector3 position
		{
			// A parent's rotation and scale play no part here; Unity's world position applies them
			// to the child's local offset.
			get => parent == null ? offset : parent.position + offset;
			set => offset = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			position = world;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}

		public void Translate(float x, float y, float z)
		{
			// Moves along the world axes whatever the rotation; Unity's Translate moves along the
			// object's own rotated axes by default.
			position = position + new Vector3(x, y, z);
		}

		public void Rotate(float x, float y, float z)
		{
			// The angles only add up here, so z can pass 360 after a long spin; Unity composes the
			// rotation and reports eulerAngles between 0 and 360.
			rotation.eulerAngles = rotation.eulerAngles + new Vector3(x, y, z);
		}
	}
}

// Stand-in for the Unity engine (not Unity's code): objects, components and the hierarchy, as far
// as the game's scripts and the host use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Dead { get { return destroyed; } }

		static bool IsDead(Object o)
		{
			return (object)o == null || o.Dead;
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return IsDead(a) || IsDead(b) ? IsDead(a) && IsDead(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsDead(o);
		}

		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// There are no scene loads here, so every object already stays.
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
			}
			return null;
		}

		public static GameObject Instantiate(GameObject original)
		{
			return Engine.Copy(original);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found) return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Exists(required.m_Type0.IsInstanceOfType)) AddComponent(required.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) Engine.Awake(b);
			return c;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that was never defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName, object value = null)
		{
			Engine.Send(this, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Dead { get { return gameObject.destroyed; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			Engine.Send(gameObject, methodName, value);
		}

		public void SendMessageUpwards(string methodName, object value = null)
		{
			for (Transform t = transform; t != null; t = t.parent) Engine.Send(t.gameObject, methodName, value);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: setting it calls no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Engine.Cancel(this);
		}
	}

	/// <summary>
	/// Position only: rotation and scale are kept but move nothing.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Attach(value);
				position = p;
			}
		}

		internal void Attach(Transform newParent)
		{
			if ((object)parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if ((object)newParent != null) newParent.children.Add(this);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size;
	}
}

// Stand-in of the Unity 4 engine for running the game's scripts here (not the engine): objects, components and the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// The object is removed (deactivated, no more messages) t seconds of game time from now.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			PlayerLoop.m_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Copies a GameObject with its components and children; references inside the copied
		/// hierarchy point at the copies, as the engine does.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = GameObject.Copy((GameObject)original, null, map);
			foreach (Object obj in map.Values)
			{
				if (!(obj is Component))
					continue;
				for (Type t = obj.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = field.GetValue(obj) as Object;
						if (value != null && map.ContainsKey(value))
							field.SetValue(obj, map[value]);
					}
				}
			}
			if (copy.activeInHierarchy)
				PlayerLoop.SetEnabled(copy, true);
			return copy;
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_Destroyed;
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.m_Objects.Add(this);
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			if (activeInHierarchy != was)
				PlayerLoop.SetEnabled(this, !was);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)m_Components.Find(c => c is T);
		}

		/// <summary>
		/// A behaviour added to an object that is active in the hierarchy gets Awake and OnEnable at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.m_GameObject = this;
			m_Components.Add(component);
			if (component is MonoBehaviour && activeInHierarchy)
				PlayerLoop.SetEnabled(this, true);
			return component;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			foreach (Component component in m_Components.ToArray())
				PlayerLoop.Send(component, methodName);
		}

		internal static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.m_ActiveSelf = original.m_ActiveSelf;
			copy.layer = original.layer;
			copy.transform.m_Parent = parent;
			if (parent != null)
				parent.m_Children.Add(copy.transform);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component component in original.m_Components)
			{
				if (component is Transform)
					continue;
				Component clone = (Component)component.Clone();
				clone.m_GameObject = copy;
				MonoBehaviour behaviour = clone as MonoBehaviour;
				if (behaviour != null)
					behaviour.m_Awoken = behaviour.m_Enabled = behaviour.m_Started = false;
				copy.m_Components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool m_Awoken;
		internal bool m_Enabled;
		internal bool m_Started;

		/// <summary>
		/// Runs the routine to its first yield now, then resumes it each frame while the behaviour
		/// is enabled; a WaitForSeconds waits that many seconds of game time.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(new PlayerLoop.Routine { m_Owner = this, m_Enumerator = routine });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>
	/// Positions add up along the hierarchy; rotation and scale do not move the children here.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position; moving under an inactive parent disables
		/// the object, and under an active one enables it.
		/// </summary>
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 world = position;
				bool was = gameObject.activeInHierarchy;
				if (m_Parent != null)
					m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null)
					value.m_Children.Add(this);
				position = world;
				if (gameObject.activeInHierarchy != was)
					PlayerLoop.SetEnabled(gameObject, !was);
			}
		}

		public Transform FindChild(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found.m_Children.Find(child => child.gameObject.name == part);
				if (found == null)
					return null;
			}
			return found;
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}
	}
}

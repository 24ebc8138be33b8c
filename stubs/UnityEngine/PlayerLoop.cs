// Stand-in of the Unity 4 engine's frame loop for running the game's scripts here (not the engine's API): Step advances one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Routine
		{
			public MonoBehaviour m_Owner;
			public IEnumerator m_Enumerator;
			public float m_ResumeTime;
			public int m_ResumeFrame;
		}

		internal static List<GameObject> m_Objects = new List<GameObject>();
		internal static List<Routine> m_Routines = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> m_Destroys = new List<KeyValuePair<Object, float>>();
		static int m_Frame;

		/// <summary>
		/// One frame: time moves by deltaTime, bodies move, new behaviours get Start, every enabled
		/// behaviour gets Update, coroutines resume, and objects whose Destroy time has come go.
		/// </summary>
		public static void Step(float deltaTime)
		{
			++m_Frame;
			Time.Advance(deltaTime);
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject obj in m_Objects.ToArray())
			{
				Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
				if (body != null && obj.activeInHierarchy)
					body.Step(Time.deltaTime);
				foreach (Component component in obj.m_Components)
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.m_Enabled)
						behaviours.Add(behaviour);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.m_Enabled && !behaviour.m_Started)
				{
					behaviour.m_Started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.m_Enabled)
					Send(behaviour, "Update");
			}
			foreach (Routine routine in m_Routines.ToArray())
			{
				if (m_Routines.Contains(routine) && m_Frame >= routine.m_ResumeFrame && Time.time >= routine.m_ResumeTime)
				{
					m_Routines.Remove(routine);
					Resume(routine);
				}
			}
			foreach (KeyValuePair<Object, float> pending in m_Destroys.ToArray())
			{
				if (pending.Value <= Time.time)
				{
					m_Destroys.Remove(pending);
					Remove(pending.Key);
				}
			}
		}

		/// <summary>
		/// Removes every object, as loading a new scene does, and starts the clock again.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject obj in m_Objects.ToArray())
				Remove(obj);
			m_Destroys.Clear();
			Time.Reset();
		}

		internal static void Resume(Routine routine)
		{
			if (!routine.m_Owner.m_Enabled || !routine.m_Enumerator.MoveNext())
				return;
			WaitForSeconds wait = routine.m_Enumerator.Current as WaitForSeconds;
			routine.m_ResumeFrame = m_Frame + 1;
			routine.m_ResumeTime = Time.time + (wait != null ? wait.m_Seconds : 0f);
			m_Routines.Add(routine);
		}

		/// <summary>
		/// Enables (Awake once, then OnEnable) or disables the behaviours of obj and of its children
		/// that follow it; a behaviour already enabled from inside another's OnEnable is skipped.
		/// </summary>
		internal static void SetEnabled(GameObject obj, bool enabled)
		{
			foreach (Component component in obj.m_Components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour == null || behaviour.m_Enabled == enabled)
					continue;
				if (enabled && !obj.activeInHierarchy)
					return;
				behaviour.m_Enabled = enabled;
				if (!enabled)
				{
					m_Routines.RemoveAll(routine => routine.m_Owner == behaviour);
					continue;
				}
				if (!behaviour.m_Awoken)
				{
					behaviour.m_Awoken = true;
					Send(behaviour, "Awake");
				}
				Send(behaviour, "OnEnable");
			}
			foreach (Transform child in obj.transform)
			{
				if (!enabled || child.gameObject.activeInHierarchy)
					SetEnabled(child.gameObject, enabled);
			}
		}

		/// <summary>
		/// Calls the message on the behaviour by name, at any access level, when it has it.
		/// </summary>
		internal static void Send(Component component, string message)
		{
			for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		static void Remove(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			if (gameObject.transform.m_Parent != null)
				gameObject.transform.m_Parent.m_Children.Remove(gameObject.transform);
			gameObject.SetActive(false);
			gameObject.m_Destroyed = true;
			m_Objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform)
				Remove(child.gameObject);
		}
	}
}

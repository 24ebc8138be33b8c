using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps despawned copies of each prefab for the next Spawn. Each pool type (ItemPool,
/// EffectPool) has its own store.
/// </summary>
public class Pool<T> where T : Pool<T>
{
	static Dictionary<GameObject, List<GameObject>> m_Despawned = new Dictionary<GameObject, List<GameObject>>();
	static Dictionary<GameObject, GameObject> m_Prefabs = new Dictionary<GameObject, GameObject>();

	/// <summary>
	/// Reuses a despawned copy of prefab or makes one, activates it and sends OnSpawned.
	/// </summary>
	public static GameObject Spawn(GameObject prefab)
	{
		List<GameObject> despawned;
		GameObject obj;
		if (m_Despawned.TryGetValue(prefab, out despawned) && despawned.Count > 0)
		{
			obj = despawned[despawned.Count - 1];
			despawned.RemoveAt(despawned.Count - 1);
		}
		else
		{
			obj = (GameObject)Object.Instantiate(prefab);
			m_Prefabs[obj] = prefab;
		}
		obj.SetActive(true);
		obj.SendMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
		return obj;
	}

	/// <summary>
	/// After delay seconds sends OnDespawned, deactivates obj and keeps it for the next Spawn.
	/// </summary>
	public static void Destroy(GameObject obj, float delay)
	{
		if (delay > 0f)
		{
			obj.GetComponent<MonoBehaviour>().StartCoroutine(DespawnAfter(obj, delay));
		}
		else
		{
			Despawn(obj);
		}
	}

	static IEnumerator DespawnAfter(GameObject obj, float delay)
	{
		yield return new WaitForSeconds(delay);
		Despawn(obj);
	}

	static void Despawn(GameObject obj)
	{
		obj.SendMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
		obj.SetActive(false);

		GameObject prefab = m_Prefabs[obj];
		if (!m_Despawned.ContainsKey(prefab))
		{
			m_Despawned[prefab] = new List<GameObject>();
		}
		m_Despawned[prefab].Add(obj);
	}
}

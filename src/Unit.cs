using UnityEngine;

namespace DevilMaker2D
{
	/// <summary>
	/// Base of the objects on the field: caches the transform and the sprite renderer, and takes
	/// the pool's OnSpawned message.
	/// </summary>
	public class Unit : MonoBehaviour
	{
		Transform m_Transform;
		SpriteRenderer m_Renderer;

		public Transform ThisTransform
		{
			get
			{
				if (m_Transform == null)
				{
					m_Transform = transform;
				}
				return m_Transform;
			}
		}

		public GameObject ThisObject
		{
			get { return gameObject; }
		}

		public SpriteRenderer GetRenderer
		{
			get
			{
				if (m_Renderer == null)
				{
					m_Renderer = GetComponent<SpriteRenderer>();
				}
				return m_Renderer;
			}
		}

		/// <summary>
		/// Sent by the pool after a copy is taken out; units that are reset on reuse override it.
		/// </summary>
		protected virtual void OnSpawned()
		{
		}
	}
}

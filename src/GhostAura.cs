/*
 * Plays a pooled aura that fades and grows from scale 1 to 1.5 over duration seconds of scaled
 * game time while scrolling its material's texture offset, then returns to EffectPool. Init
 * restarts the timer.
 */
using UnityEngine;

public class GhostAura : MonoBehaviour
{
	private SpriteRenderer m_Renderer;
	public Color m_Color;
	
	private float m_startTime;
	private float duration = 1f;
	public SpriteRenderer MyRenderer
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
	
	// Use this for initialization
	void Start()
	{
		m_Color = MyRenderer.color;
		m_Color.a = 0.5f;
		m_startTime = Time.time;
	}
	
	void OnDespawned()
	{
		m_Color = Color.black;
		m_Color.a = 0.5f;
	}
	
	// Update is called once per frame
	void Update()
	{
		// t runs from 0 to 1 over duration, and the 0.5 alpha set by Init is replaced by 1 - t on
		// the first frame. With duration 2, after 1 s t is 0.5, giving alpha 0.5 and scale 1.25.
		float t = (Time.time - m_startTime) / duration;
		
		m_Color.a = 1f-t;
		transform.localScale = Vector3.Lerp (Vector3.one, Vector3.one*1.5f, t);
		
		MyRenderer.color = m_Color;
		MyRenderer.material.SetFloat("_AuraTexOffsetX", Time.time);
		if (m_Color.a <= 0f)
		{
			EffectPool.Destroy(gameObject, 0f);
		}
	}
	
	public void Init(Sprite sprite, Color color, float fTime)
	{
		duration = fTime;
		MyRenderer.sprite = sprite;
		MyRenderer.color = color;
		
		m_Color = color;
		m_Color.a = 0.5f;
		transform.localScale = Vector3.one;
		m_startTime = Time.time;
	}
}

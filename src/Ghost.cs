/*
 * Fades a pooled afterimage sprite from half alpha to transparent on unscaled time, optionally
 * sliding it down at 0.6 units per second, then returns it to EffectPool. Init sets its sprite and
 * colour, and SetEndTime sets the fade rate.
 */
using UnityEngine;

public class Ghost : MonoBehaviour
{
	private SpriteRenderer m_Renderer;
	public Color m_Color;

	private bool m_bDrop;

	private float m_fTimeFactor = 2f;

	public bool Drop
	{
		set { m_bDrop = value; }
	}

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
	}

	void OnDespawned()
	{
		m_Color = Color.black;
		m_Color.a = 0.5f;

		m_fTimeFactor = 2f;
	}

	// Update is called once per frame
	void Update()
	{
		// Unscaled time keeps the fade running when Time.timeScale is slowed or zero. At the
		// default factor of 2, alpha falls from 0.5 to zero in 0.25 s.
		m_Color.a -= Time.unscaledDeltaTime * m_fTimeFactor;
		MyRenderer.color = m_Color;

		if (m_bDrop)
		{
			Vector3 pos = transform.position;
			pos.y -= 0.6f * Time.unscaledDeltaTime;

			transform.position = pos;
		}

		if (m_Color.a <= 0f)
		{
			EffectPool.Destroy(gameObject, 0f);
		}
	}

	public void Init(Sprite sprite, Color color)
	{
		MyRenderer.sprite = sprite;
		MyRenderer.color = color;

		m_Color = color;
		m_Color.a = 0.5f;
	}

	public void SetEndTime(float fTime)
	{
		// Alpha starts at 0.5, so the fade lasts fTime / 4 seconds. For example, fTime 2 gives a
		// factor of 1 and a 0.5 s fade.
		m_fTimeFactor = 2f / fTime;
	}
}

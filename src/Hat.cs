/*
 * A pooled Unit that shows a hat or crown sprite picked by a type string. SetHat ties it to a
 * character and marks that character as wearing a hat. Update recolours the hat each frame. Drop
 * turns it into a free physics body knocked sideways by the hero's facing. It goes back to
 * ItemPool once it falls below local y -2 or when Destroy is called.
 */
using UnityEngine;
using DevilMaker2D;
using System.Collections.Generic;

public class Hat : Unit 
{
	public enum eHatType
	{
		Hat = 0,
		Crown,
		Hat_01,
		Hat_02,
		Hat_03,
		Hat_04,
		Hat_05,
	}
    private string m_HatType = "hat";
	public string HatType
	{
		get { return m_HatType; }
	}

	Character _char;
	public Sprite[] m_hat;

	public float fCrownOffSet = 0.3f;

	Color _color;

	static Dictionary<string, int> kx = null;
	static Dictionary<string, int> ky = null;

	// Use this for initialization
	void Start() 
	{
	}
	
	// Update is called once per frame
	void Update() 
	{
		// Once Drop has unparented the hat, local y is its world height, so falling below -2 sends
		// it back to the pool instead of recolouring it.
		if (ThisTransform.localPosition.y < -2f)
		{
			ItemPool.Destroy(ThisObject, 0f);
		}
		else
		{
			SetColor();
		}
	}
	
	public void SetColor()
	{
		switch(m_HatType)
		{
		case "hat":
			// Plain hats turn gray while the special attack is active and otherwise follow the
			// wearer's base colour; a hat with no wearer keeps its colour.
			if(SpecialAttackManager.Instance.IsTheOneActive)
				GetRenderer.color = Color.gray;
			else if(_char != null)
				GetRenderer.color = _char.BaseColor;
			break;
		case "crown_fall":
			GetRenderer.color = new Color(1f,1f,1f,1f);
			break;
		}
	}
	
	protected override void OnSpawned()
	{
		// Spawned hats are kinematic so they ride on their parent instead of falling. Drop
		// switches physics back on.
		rigidbody2D.isKinematic = true;

        GetRenderer.color = new Color(1f, 1f, 1f, 1f);
		GetRenderer.gameObject.layer = 0;
		GetRenderer.sortingLayerName = "Character";
		
	}

    public void SetHat(Character c, string type)
    {
        m_HatType = type;
        _char = c;
        if(c != null)
        {
            c.IsHat = true;
        }
        SetHatImage();
    }

	void SetHatImage()
	{
        // Sprites are matched by asset name against the type string. If no name matches, the first
        // sprite in m_hat is used.
        GetRenderer.sprite = System.Array.Find<Sprite>(m_hat, element => element.name == m_HatType);
        if (GetRenderer.sprite == null)
            GetRenderer.sprite = m_hat[0];

        switch (m_HatType)
        {
            case "hat":
                GetRenderer.color = Color.gray;
                GetRenderer.transform.localPosition = new Vector3(0, 0, 0);
                break;
		case "crown_fall":
			   GetRenderer.color = new Color(1f,1f,1f,1f);
				GetRenderer.transform.localPosition = new Vector3(0, fCrownOffSet, 0);
			   break;
            default:
                GetRenderer.color = Color.white;
                GetRenderer.transform.localPosition = new Vector3(0, 0, 0);
                break;
        }
	}

	public void Drop(Vector3 vForce)
	{
        if (GetRenderer.sprite.name == "crown_fall")
				{
                    GetRenderer.transform.localPosition = new Vector3(0, 0, 0);
				}
	rigidbody2D.isKinematic = false;
	if(rigidbody2D != null)
		{

			// n is +1 when the hero faces left and -1 otherwise, and it signs a horizontal push of
			// 100 to 199. The upward push is 200 to 399. The force acts one unit above the hat's
			// position.
			int n = GameManager.Instance.m_Hero.IsDirectionLeft ? 1 : -1;
			rigidbody2D.AddForceAtPosition(new Vector3(Random.Range(100, 200)*	n, Random.Range(200, 400), 0), 
				new Vector2(ThisTransform.position.x, ThisTransform.position.y + 1));
			ThisTransform.parent = null;
			ThisTransform.localScale = Vector3.one;
		}
    }

	public void Destroy()
	{
		// Detaching and resetting the scale before pooling stops a respawned hat from keeping its
		// old parent or scale.
		ThisTransform.parent = null;
		ThisTransform.localScale = Vector3.one;
		
		ItemPool.Destroy(ThisObject, 0f);
	}
}

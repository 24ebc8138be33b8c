// The start's play scene: builds what the field's scene and prefabs would hold (the hero wearing a hat, the effect prefabs), plays a special attack and a hit, and prints each event with its frame.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class PlayScene
{
	/// <summary>
	/// Each of Run's loop steps passes this to PlayerLoop.Step, so 30 steps add up to one second
	/// and the 600-step cap to 20 seconds.
	/// </summary>
	public const float Frame = 1f / 30f;

	public Character m_Hero;
	public GameObject m_HatPrefab;
	public GameObject m_GhostPrefab;
	public GameObject m_AuraPrefab;

	public static PlayScene Build()
	{
		// PlayerLoop and the special-attack flag are static and outlive a previous run, so both
		// are reset before anything is made; Run turns the flag on again at frame 5.
		PlayerLoop.Clear();
		SpecialAttackManager.Instance.IsTheOneActive = false;

		PlayScene scene = new PlayScene();
		GameObject hero = new GameObject("Hero");
		hero.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "hero" };
		hero.transform.position = new Vector3(0f, 1f, 0f);
		scene.m_Hero = hero.AddComponent<Character>();
		scene.m_Hero.BaseColor = new Color(1f, 0.5f, 0.5f, 1f);
		scene.m_Hero.IsDirectionLeft = true;
		GameManager.Instance.m_Hero = scene.m_Hero;

		scene.m_HatPrefab = Prefab<Hat>("Hat");
		scene.m_HatPrefab.GetComponent<Hat>().m_hat = new Sprite[] { new Sprite { name = "hat" }, new Sprite { name = "crown_fall" }, new Sprite { name = "Hat_01" } };
		scene.m_HatPrefab.AddComponent<Rigidbody2D>().mass = 100f;
		scene.m_GhostPrefab = Prefab<Ghost>("Ghost");
		scene.m_AuraPrefab = Prefab<GhostAura>("GhostAura");
		return scene;
	}

	/// <summary>
	/// The prefab is left inactive, so its own components don't run; Pool.Spawn instantiates it and
	/// calls SetActive(true) only on the copy.
	/// </summary>
	static GameObject Prefab<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		prefab.AddComponent<SpriteRenderer>();
		prefab.AddComponent<T>();
		return prefab;
	}

	/// <summary>
	/// A hat from ItemPool, put on the hero's head.
	/// </summary>
	public Hat WearHat(string type)
	{
		// Spawn reuses a despawned hat copy when one is kept, otherwise instantiates the prefab;
		// the hat is parented under the hero before SetHat is given the hero and the type.
		Hat hat = ItemPool.Spawn(m_HatPrefab).GetComponent<Hat>();
		hat.transform.parent = m_Hero.transform;
		hat.SetHat(m_Hero, type);
		return hat;
	}

	public static void Run(string hatType, TextWriter log)
	{
		PlayScene scene = Build();
		Hat hat = scene.WearHat(hatType);
		Destroyer destroyer = new GameObject("Destroyer").AddComponent<Destroyer>();
		destroyer.m_fDestroyTime = 1f;
		Ghost ghost = null;
		GhostAura aura = null;
		Dictionary<string, string> shown = new Dictionary<string, string>();

		// A fixed timeline: special attack on at frame 5 and off at 15, ghost and aura spawn at
		// 20, the hat drops at 30; a frame's events are applied before its step, so the report
		// after the step shows their effect.
		for (int frame = 1; frame <= 600; ++frame)
		{
			if (frame == 5 || frame == 15)
			{
				// One branch serves both frames: the comparison gives true at frame 5 and false at
				// 15, so the attack lasts 10 steps.
				SpecialAttackManager.Instance.IsTheOneActive = frame == 5;
				log.WriteLine("frame " + frame + ": special attack " + (frame == 5 ? "on" : "off"));
			}
			if (frame == 20)
			{
				ghost = EffectPool.Spawn(scene.m_GhostPrefab).GetComponent<Ghost>();
				ghost.transform.position = scene.m_Hero.transform.position;
				ghost.Init(scene.m_Hero.GetRenderer.sprite, scene.m_Hero.BaseColor);
				ghost.SetEndTime(1f);
				ghost.Drop = true;
				aura = EffectPool.Spawn(scene.m_AuraPrefab).GetComponent<GhostAura>();
				aura.Init(scene.m_Hero.GetRenderer.sprite, Color.white, 0.5f);
				log.WriteLine("frame " + frame + ": ghost and aura spawned from EffectPool");
			}
			if (frame == 30)
			{
				hat.Drop(new Vector3(0f, 0f, 0f));
				log.WriteLine("frame " + frame + ": hit, the hat drops");
			}

			PlayerLoop.Step(Frame);

			Report(log, frame, shown, "hat", hat.gameObject.activeSelf ? Describe(hat.GetRenderer) : "back in ItemPool");
			// The ghost is null until frame 20; the aura is spawned in the same branch, so this
			// check covers it too.
			if (ghost != null)
			{
				Report(log, frame, shown, "ghost", ghost.gameObject.activeSelf ? Describe(ghost.MyRenderer) : "back in EffectPool");
				Report(log, frame, shown, "aura", aura.gameObject.activeSelf ? Describe(aura.MyRenderer) + " scale " + aura.transform.localScale.x.ToString("0.00") : "back in EffectPool");
			}
			Report(log, frame, shown, "destroyer", destroyer.gameObject.activeSelf ? "present" : "removed");
			// Because of short-circuiting, the frame > 30 test also keeps the ghost and aura from
			// being dereferenced before frame 20, while both are still null.
			if (frame > 30 && !hat.gameObject.activeSelf && !ghost.gameObject.activeSelf && !aura.gameObject.activeSelf && !destroyer.gameObject.activeSelf)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Each value is formatted with two decimals, so a colour of (1, 0.5, 0.5, 1) reads (1.00,
	/// 0.50, 0.50, 1.00); a renderer without a sprite reads "no sprite".
	/// </summary>
	static string Describe(SpriteRenderer renderer)
	{
		Vector3 position = renderer.transform.position;
		return (renderer.sprite == null ? "no sprite" : renderer.sprite.name)
			+ " colour (" + renderer.color.r.ToString("0.00") + ", " + renderer.color.g.ToString("0.00") + ", " + renderer.color.b.ToString("0.00") + ", " + renderer.color.a.ToString("0.00") + ")"
			+ " at (" + position.x.ToString("0.00") + ", " + position.y.ToString("0.00") + ")";
	}

	/// <summary>
	/// Prints only when state differs from the last one printed under name, and always on a name's
	/// first call, so an unchanged state is logged once per change.
	/// </summary>
	static void Report(TextWriter log, int frame, Dictionary<string, string> shown, string name, string state)
	{
		string last;
		if (!shown.TryGetValue(name, out last) || last != state)
		{
			shown[name] = state;
			log.WriteLine("frame " + frame + ": " + name + " " + state);
		}
	}
}

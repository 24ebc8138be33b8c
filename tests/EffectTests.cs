/*
 * Drives the example's play scene with PlayerLoop.Step to check hats, ghosts, auras and the
 * destroyer. Each test builds the scene, spawns an object from ItemPool or EffectPool, runs whole
 * frames and checks colours, positions and whether the object has been deactivated. Within one
 * Step the stub sends Start, then Update, resumes coroutines and finally carries out pending
 * Destroys, so a value set between steps takes effect from the next frame on.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Hats and effects, spawned from their pools in the example's play scene.
/// </summary>
public class EffectTests
{
	static void Steps(int count)
	{
		for (int i = 0; i < count; ++i)
		{
			// Each call moves Time.time by PlayScene.Frame times Time.timeScale, so count steps
			// cover count frames of game time.
			PlayerLoop.Step(PlayScene.Frame);
		}
	}

	[Fact]
	public void Hat_FollowsTheWearer_FallsWhenDropped_AndGoesBackToItemPool()
	{
		PlayScene scene = PlayScene.Build();
		Hat hat = scene.WearHat("hat");
		Assert.True(scene.m_Hero.IsHat);
		Assert.True(hat.rigidbody2D.isKinematic);
		Assert.Equal("Character", hat.GetRenderer.sortingLayerName);
		// Colours are read only after a step, so they show what the hat set during that frame.
		Steps(1);
		Assert.Equal(scene.m_Hero.BaseColor, hat.GetRenderer.color);
		// With IsTheOneActive set, the worn hat turns gray on the next frame instead of taking the
		// wearer's BaseColor.
		SpecialAttackManager.Instance.IsTheOneActive = true;
		Steps(1);
		Assert.Equal(Color.gray, hat.GetRenderer.color);

		// Dropping unparents the hat and makes its body non-kinematic, so the stub's Rigidbody2D
		// step applies gravity and any added force every frame.
		hat.Drop(new Vector3(0f, 0f, 0f));
		Assert.Null(hat.transform.parent);
		Assert.False(hat.rigidbody2D.isKinematic);
		Steps(10);
		Assert.True(hat.transform.position.x > 0f);
		// Within 60 more frames the dropped hat is deactivated, and the next WearHat returns that
		// same instance, kinematic again.
		Steps(60);
		Assert.False(hat.gameObject.activeSelf);

		Hat again = scene.WearHat("hat");
		Assert.Same(hat, again);
		Assert.True(again.rigidbody2D.isKinematic);
		// Hat.Destroy deactivates the hat at once, without waiting for a frame.
		again.Destroy();
		Assert.False(again.gameObject.activeSelf);

		// IsTheOneActive is held by a shared singleton, so it is set back here; a hat set up with
		// a null wearer still turns gray.
		SpecialAttackManager.Instance.IsTheOneActive = false;
		Hat bare = ItemPool.Spawn(scene.m_HatPrefab).GetComponent<Hat>();
		bare.SetHat(null, "hat");
		Steps(1);
		Assert.Equal(Color.gray, bare.GetRenderer.color);
	}

	/// <summary>
	/// Hat_09 shows the sprite named hat, and crown_fall sits 1.3 up instead of 1. Precision 3
	/// compares to three decimals; after Drop at the origin, every type sits at y 1.
	/// </summary>
	[Theory]
	[InlineData("crown_fall", "crown_fall", 1.3f)]
	[InlineData("Hat_01", "Hat_01", 1f)]
	[InlineData("Hat_09", "hat", 1f)]
	public void Hat_TakesTheSpriteAndOffsetOfItsType(string type, string sprite, float y)
	{
		PlayScene scene = PlayScene.Build();
		Hat hat = scene.WearHat(type);
		Assert.Equal(sprite, hat.GetRenderer.sprite.name);
		Assert.Equal(y, hat.transform.position.y, 3);
		Assert.Equal(Color.white, hat.GetRenderer.color);
		hat.Drop(new Vector3(0f, 0f, 0f));
		Assert.Equal(1f, hat.transform.position.y, 3);
	}

	[Fact]
	public void Ghost_FadesAndSinksOverAQuarterOfItsEndTime_ThenGoesBackToEffectPool()
	{
		PlayScene scene = PlayScene.Build();
		Ghost ghost = EffectPool.Spawn(scene.m_GhostPrefab).GetComponent<Ghost>();
		ghost.Init(null, new Color(1f, 0f, 0f, 1f));
		ghost.SetEndTime(2f);
		ghost.Drop = true;
		// With an end time of 2 and Drop set, after 3 frames alpha is 0.4 and y is -0.06; by 16
		// frames the ghost is deactivated, with m_Color black at alpha 0.5.
		Steps(3);
		Assert.Equal(0.4f, ghost.MyRenderer.color.a, 3);
		Assert.Equal(-0.06f, ghost.transform.position.y, 3);
		Steps(13);
		Assert.False(ghost.gameObject.activeSelf);
		Assert.Equal(Color.black.r, ghost.m_Color.r);
		Assert.Equal(0.5f, ghost.m_Color.a);
	}

	[Fact]
	public void GhostAura_FadesAndGrowsOverItsTime_ThenGoesBackToEffectPool()
	{
		PlayScene scene = PlayScene.Build();
		GhostAura aura = EffectPool.Spawn(scene.m_AuraPrefab).GetComponent<GhostAura>();
		aura.Init(null, Color.white, 1f);
		// After 16 frames alpha is about 0.5 and scale about 1.25, and the material offset equals
		// the current game time exactly.
		Steps(16);
		Assert.Equal(0.5f, aura.MyRenderer.color.a, 1);
		Assert.Equal(1.25f, aura.transform.localScale.x, 1);
		Assert.Equal(Time.time, aura.MyRenderer.material.GetFloat("_AuraTexOffsetX"));
		Steps(17);
		Assert.False(aura.gameObject.activeSelf);
	}

	[Fact]
	public void Destroyer_RemovesItsObjectItsTimeAfterStart()
	{
		PlayScene.Build();
		// AddComponent on an active object sends Awake and OnEnable at once, but Start waits for
		// the first Step, so m_fDestroyTime is in place before then. The stub's pending Destroys
		// are checked at the end of each step, so the 0.5 s falls between steps 15 and 17.
		Destroyer destroyer = new GameObject("Destroyer").AddComponent<Destroyer>();
		destroyer.m_fDestroyTime = 0.5f;
		Steps(15);
		Assert.True(destroyer.gameObject.activeSelf);
		Steps(2);
		Assert.False(destroyer.gameObject.activeSelf);
	}

	[Fact]
	public void PlayScene_PrintsEachEffectBackInItsPoolOrRemoved()
	{
		StringWriter log = new StringWriter();
		// The whole crown_fall run writes to the given writer, and the test looks only for one
		// line per effect.
		PlayScene.Run("crown_fall", log);
		string printed = log.ToString();
		Assert.Contains("hat back in ItemPool", printed);
		Assert.Contains("ghost back in EffectPool", printed);
		Assert.Contains("aura back in EffectPool", printed);
		Assert.Contains("destroyer removed", printed);
	}
}

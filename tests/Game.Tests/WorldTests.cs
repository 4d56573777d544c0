/*
 * Tests that drive the game scene and check how world objects behave in play: pickups, festival
 * items, enemy projectiles, enemy effects, the companion, the taunt trigger and the revive effect.
 * Most tests start a run through a shared helper, then touch, click or wait through the scene.
 * They read the results from manager singletons and from the active state of named children of the
 * World object. Sound checks read Printed output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class WorldTests : SceneTest
	{
		/// <summary>
		/// Finds a direct child of the scene's World object by name; Transform.Find returns null
		/// when no child matches, so reading gameObject would throw.
		/// </summary>
		GameObject WorldObject(string name)
		{
			return scene.World.transform.Find(name).gameObject;
		}

		/// <summary>
		/// Shared start: Accept, click the tutorial placeholder, then call Printed once and discard
		/// what it returns before the test's own steps.
		/// </summary>
		void Run()
		{
			Accept();
			scene.Click("PlaceholderTutorial");
			Printed();
		}

		[Fact]
		public void PickUpsCountStartAndLeave()
		{
			Run();
			scene.Touch("Magnet");
			Assert.Equal(1, DataManager.instance.GetNumOfMagnetPowerUpsCollected());
			Assert.True(PowerUpManager.instance.IsPowerUpActive(PowerUpTypes.CoinMagnet));
			Assert.False(WorldObject("Magnet").activeSelf);
			Assert.Contains("Sound: Collectable_Magnet", Printed());
			scene.Touch("JetPack");
			Assert.True(PowerUpManager.instance.IsPowerUpActive(PowerUpTypes.JetPack));
			Assert.True(FlyCoinsManager.instance.spawnedCoinGroups > 0);
			scene.Touch("CharacterToken");
			Assert.Equal(1, CharacterManager.instance.CharacterInfo.CharacterInfoList.Sum(c => c.CollectedTokens));
		}

		[Fact]
		public void FestivalItemsRaiseTheirCounters()
		{
			Run();
			scene.Touch("Matki");
			scene.Touch("FestivalItem");
			// The festival changes between the two FestivalItem touches, so the first counts as
			// makti and the second as modak; with Matki that gives makti 2 and modak 1.
			GameManager.instance.activeFestival = Festival.Ganesha;
			scene.Touch("FestivalItem");
			Assert.Equal(2, GameManager.instance.maktiCollected);
			Assert.Equal(1, GameManager.instance.modakCollected);
		}

		[Fact]
		public void RedProjectileOpensTheReviveOffer()
		{
			Run();
			scene.Touch("RedProjectile");
			Assert.True(GUIManager.instance.revivePanel.activeSelf);
			Assert.True(GameManager.instance._gamePaused);
		}

		[Fact]
		public void GreenProjectileHurtsTheEnemyOnce()
		{
			Run();
			scene.Touch("GreenProjectile");
			scene.Wait(5);
			Assert.Equal(1, GameManager.instance.enemy.hitCount);
			Assert.False(WorldObject("GreenProjectile").activeSelf);
			Assert.True(GameManager.instance.enemy.GetComponent<EnemyVFXManager>().hitEffect.activeSelf);
			Assert.False(GUIManager.instance.revivePanel.activeSelf);
		}

		[Fact]
		public void ProjectileChargesFliesAtTheRunnerAndIsRemoved()
		{
			// Skips the tutorial click at first, so the projectile can be seen before the run: it
			// grows to scale 1, stays at z 10, and only moves toward the runner after the click.
			Accept();
			var p = WorldObject("RedProjectile").transform;
			Assert.True(p.localScale.x < 1f);
			scene.Wait(1);
			Assert.Equal(1f, p.localScale.x);
			Assert.Equal(10f, p.position.z);
			scene.Click("PlaceholderTutorial");
			Assert.True(p.position.z < 10f);
			scene.Wait(1);
			Assert.False(p.gameObject.activeSelf);
			Assert.False(GUIManager.instance.revivePanel.activeSelf);
		}

		[Fact]
		public void JohnyProjectileFallsItsDistanceOverItsFallTime()
		{
			// Set before Run so the projectile uses them from the start: 8 units over 2 seconds
			// gives about 4 per second, so z is near 6 after 1 second and the state is Forward
			// after 2.1.
			var p = WorldObject("RedProjectile").GetComponent<EnemyProjectile>();
			p.linkedEnemy = EnemyAIType.Johny;
			p.fallTime = 2f;
			p.fallDistance = 8f;
			Run();
			scene.Wait(1);
			Assert.Equal(EnemyProjectile.EnemyProjectileStates.Prepare, p.state);
			Assert.InRange(p.transform.position.z, 5.5f, 6.5f);
			scene.Wait(1.1f);
			Assert.Equal(EnemyProjectile.EnemyProjectileStates.Forward, p.state);
		}

		[Fact]
		public void EnemyEffectsCompanionAndCurvatureFollowTheRun()
		{
			Run();
			var vfx = GameManager.instance.enemy.GetComponent<EnemyVFXManager>();
			vfx.particleSystems[0].gameObject.SetActive(true);
			// _FarCurve is read before a 36 second wait and must differ afterwards, so the
			// curvature changes during the run.
			var far = Shader.GetGlobalVector(Shader.PropertyToID("_FarCurve"));
			scene.Wait(36);
			Assert.NotEqual(far, Shader.GetGlobalVector(Shader.PropertyToID("_FarCurve")));
			Assert.Equal(PlayerController.instance.transform.position, WorldObject("Follower").transform.position);
			scene.Click("Pause");
			Assert.True(vfx.particleSystems[0].isPaused);
			Assert.Equal(0f, WorldObject("Follower").GetComponent<KrishnaSinghamFollower>().animator.speed);
			scene.Click("Resume");
			scene.Wait(3);
			Assert.True(vfx.particleSystems[0].isPlaying);
			// The new BoxCollider on the enemy is the collider passed to Taunt's OnTriggerEnter.
			var enemy = GameManager.instance.enemy.gameObject.AddComponent<BoxCollider>();
			Printed();
			WorldObject("Taunt").SendMessage("OnTriggerEnter", enemy);
			Assert.Contains("Sound: Shambala_Taunt", Printed());
		}

		[Fact]
		public void NonPlayerColliderLeavesAPickUpDuringAHeadStart()
		{
			DataManager.instance.UpdateHeadStartCount(1);
			Run();
			scene.Click("ActivateHeadStart");
			Assert.Equal(SpecialPowerUpTypes.HeadStart, PowerUpManager.instance.activeSpecialPowerUp);
			// A collider on a new object that is not the player leaves the pickup active during
			// the head start.
			WorldObject("Magnet").SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<BoxCollider>());
			Assert.True(WorldObject("Magnet").activeSelf);
			scene.Touch("Magnet");
			Assert.False(WorldObject("Magnet").activeSelf);
			// During the head start, touching the magnet adds 1 to the stored magnet count and
			// does not activate the power-up.
			Assert.Equal(1, DataManager.instance.GetMagnetCount());
			Assert.False(PowerUpManager.instance.IsPowerUpActive(PowerUpTypes.CoinMagnet));
		}

		[Fact]
		public void PausingDuringTheReviveDelayShowsTheEffectOnceAfterTheFullDelay()
		{
			DataManager.instance.UpdateReviveCount(1);
			Run();
			scene.Touch("RedProjectile");
			scene.Click("Revive");
			var effect = GameManager.instance.enemy.GetComponent<EnemyVFXManager>().reviveEffect;
			Assert.False(effect.activeSelf);
			scene.Wait(2);
			scene.Click("Pause");
			scene.Wait(2);
			scene.Click("Resume");
			// Unpaused time so far is 2 + 4.7 = 6.7 seconds and the effect is still off; after 1
			// more second it is on, so the 2 paused seconds are not counted.
			scene.Wait(2.2f + 2.5f);
			Assert.False(effect.activeSelf);
			scene.Wait(1);
			Assert.True(effect.activeSelf);
			effect.SetActive(false);
			// After the effect is hidden, 6 more seconds pass with no second showing.
			scene.Wait(6);
			Assert.False(effect.activeSelf);
		}
	}
}

/*
 * Each test reloads level 1 with Play.Load, then drives it frame by frame with Play.Run. It checks
 * the printed output lines and the scene objects that combat changes: the gun and its hits, the
 * pause and the shot cap, the flask beam, enemy death and firing, the wave trigger, tracers,
 * player damage and the exit. Play.Count matches whole lines only, so a count is exact and never
 * picks up a longer line that merely contains the text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FightTests
{
	/// <summary>
	/// GameObject.Find returns null for a missing or destroyed enemy, so this throws rather than
	/// returning null.
	/// </summary>
	static Animator AnimatorOf(string enemy) => GameObject.Find(enemy).transform.FindChild("anim_NME").GetComponent<Animator>();

	[Fact]
	public void AClickShootsAlongTheCamera()
	{
		Play.Load(1);
		Transform gun = GameObject.Find("FusilPlayerParent").transform;
		Assert.Equal(1, Play.Count(Play.Run("click"), "sound: MainCamera plays clip"));
		// The gun kicks back from its resting z of 0.5 and is back there half a second later.
		Assert.True(gun.localPosition.z < 0.5f);
		Assert.True(GameObject.Find("Ennemi Statique").transform.FindChild("Membre").FindChild("pb_Impact(Clone)") != null);
		Assert.True(GameObject.Find("Pb_BloodParticles(Clone)") != null);

		Play.Run("turn 45", "click");
		Rigidbody crate = Play.Find<Rigidbody>("Caisse");
		// A hit along a 45° heading splits the crate's speed equally between x and z. A speed of
		// 40 gives x = z = 40/√2 ≈ 28.28, and 28.28/√2 rounds to 20, while y stays exactly 0.
		Assert.Equal((20, 0, 20), (Math.Round(crate.velocity.x / Math.Sqrt(2)), crate.velocity.y, Math.Round(crate.velocity.z / Math.Sqrt(2))));
		Assert.True(crate.transform.FindChild("pb_Impact(Clone)") != null);
		Play.Run("wait 0.5");
		Assert.Equal(0.5f, gun.localPosition.z, 0.001f);
	}

	[Fact]
	public void NoShotWhilePausedNorPastAHundred()
	{
		Play.Load(1);
		// The click comes between two Escapes, so it happens while paused and plays nothing.
		Assert.Equal(0, Play.Count(Play.Run("Escape", "click", "Escape"), "sound: MainCamera plays clip"));
		var clicks = new string[101];
		Array.Fill(clicks, "click");
		// 101 clicks give 100 sounds: the hundred-and-first shot is refused.
		Assert.Equal(100, Play.Count(Play.Run(clicks), "sound: MainCamera plays clip"));
	}

	[Fact]
	public void AShotFlaskOpensOneBeam()
	{
		Play.Load(1);
		Play.Run("turn -90", "click");
		Projector beam = Play.Find<Projector>("PrefabProjector(Clone)");
		Assert.Equal(new Vector3(-8, 1.5f, 0), beam.transform.position);
		Play.Run("wait 0.5");
		Assert.InRange(beam.fieldOfView, 45, 55);
		Play.Run("click", "wait 1");
		Assert.InRange(beam.fieldOfView, 100, 102);
		// The second click and wait must not spawn a second projector; Single fails on zero or
		// two.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "PrefabProjector(Clone)");
	}

	[Fact]
	public void AnEnemyHitOnALimbDiesOnce()
	{
		Play.Load(1);
		GameObject enemy = GameObject.Find("Ennemi Statique");
		List<GameObject> enemies = Play.Find<SC_EnnemiManager>("Manager").Li_Ennemis;
		// Both clicks strike the same enemy, yet the death sound is printed once.
		string death = Play.Run("click", "click");
		Assert.Equal(1, Play.Count(death, "sound: Ennemi Statique plays Mort"));
		Assert.True(AnimatorOf("Ennemi Statique").GetBool("Dead"));
		Assert.Null(enemy.transform.FindChild("PillowZone"));
		// Unity's overloaded == treats a destroyed component as null, which Assert.Null would not
		// see.
		Assert.True(enemy.GetComponent<SC_EnnemiIA>() == null);
		Assert.Equal(2, enemies.Count);
		// Death also takes the enemy out of the manager's list, leaving two.
		Assert.DoesNotContain(enemy, enemies);
		Assert.DoesNotContain("Ennemi Statique plays clip", Play.Run("wait 4.2"));
	}

	[Fact]
	public void EnemiesTurnCrouchOrRunThenFire()
	{
		Play.Load(1);
		Play.Run("turn 90", "walk 2", "wait 3.6");
		string bursts = Play.Run("wait 1");
		Assert.Equal(2, Play.Count(bursts, "sound: Ennemi Statique plays clip"));
		Assert.Equal(2, Play.Count(bursts, "I Was hitted"));
		// √68 = √(2² + 8²), so the enemy faces a target 2 units across x and 8 along its other
		// axis, about 0.24.
		Assert.Equal(2 / Math.Sqrt(68), GameObject.Find("Ennemi Statique").transform.forward.x, 2);

		Play.Load(1);
		// Once shot at, the crouching enemy stays silent while crouched, then stands and fires
		// twice.
		Assert.DoesNotContain("QuiSaccroupi plays clip", Play.Run("wait 3.6", "click", "wait 0.5"));
		Assert.True(AnimatorOf("Ennemi QuiSaccroupi").GetBool("IsCrouching"));
		Assert.Equal(2, Play.Count(Play.Run("wait 1.5"), "sound: Ennemi QuiSaccroupi plays clip"));
		Assert.False(AnimatorOf("Ennemi QuiSaccroupi").GetBool("IsCrouching"));

		Play.Load(1);
		// The Mobile enemy fires at irregular times: a longer countdown leaves it time to.
		Play.Find<SC_Manager>("Manager").f_StartTime = 60;
		Transform mobile = GameObject.Find("Ennemi Mobile").transform;
		Play.Run("wait 3.6", "click", "turn -45", "click", "turn 45", "wait 1");
		Assert.Equal(-5, mobile.position.z);
		Play.Run("walk 1", "walk -1", "wait 0.5");
		Assert.True(AnimatorOf("Ennemi Mobile").GetBool("IsRunnin"));
		Play.Run("wait 1");
		// After the walk in and out, the mobile enemy runs from z = -5 to about 0 and ends facing
		// -x.
		Assert.Equal(0, mobile.position.z, 0.3f);
		Assert.Equal(-1, mobile.forward.x, 0.01f);
		Assert.Contains("sound: Ennemi Mobile plays clip\nI Was hitted", Play.Run("wait 20"));
	}

	[Fact]
	public void TheWaveTriggerSendsItsEnemiesOnce()
	{
		Play.Load(1);
		SC_EnnemiIA mobile = Play.Find<SC_EnnemiIA>("Ennemi Mobile");
		GameObject trigger = GameObject.Find("TriggerWaves");
		// An empty command runs one frame with no input, so nothing has moved the player yet.
		Play.Run("");
		Assert.False(mobile.b_StartMove);
		Play.Run("walk 1");
		Assert.True(mobile.b_StartMove);
		// The trigger is destroyed on first use, so it cannot send the wave again.
		Assert.True(trigger == null);
	}

	[Fact]
	public void TracersStopAtTheFirstColliderOnACollisionOrAfterASecond()
	{
		Play.Load(1);
		GameObject prefab = Play.Find<SC_EnnemiIA>("Ennemi Statique").pb_BalleTraçante;
		// Each tracer comes from the static enemy's prefab, placed on the z axis and pushed along
		// it.
		GameObject Fire(float z, float force)
		{
			var tracer = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, z), Quaternion.identity);
			tracer.rigidbody.AddForce(new Vector3(0, 0, force));
			return tracer;
		}
		GameObject touching = Fire(0.3f, 0), idle = Fire(-20, 0), standing = Fire(-10, 0), passing = Fire(-5, -10000);
		// For half a second the output holds only screen lines, so the tracers print no hits.
		Assert.All(Play.Run("wait 0.5").Split('\n', StringSplitOptions.RemoveEmptyEntries), line => Assert.StartsWith("screen:", line));
		Assert.True(touching == null);
		Assert.True(idle != null && standing != null && passing != null);
		Play.Run("wait 0.6");
		// The three tracers that are not touching a collider last past 0.5 s but are gone by 1.1
		// s.
		Assert.True(idle == null && standing == null && passing == null);

		Assert.Equal(2, Play.Count(Play.Run("wait 3.2"), "Player"));
	}

	[Fact]
	public void ThreeHitsKillThePlayer()
	{
		Play.Load(1);
		GameObject player = GameObject.FindWithTag("Player");
		string hit = Play.Run("wait 4", "");
		Assert.Equal(1, Play.Count(hit, "I Was hitted"));
		// The blood overlay drops from 0.7 to 0.5 in 0.08 s, a fade of 2.5 per second.
		Assert.EndsWith("| blood fadeTexture 0.7", Play.Screen(hit));
		Assert.EndsWith("| blood fadeTexture 0.5", Play.Screen(Play.Run("wait 0.08")));
		Assert.Equal(1, Play.Count(Play.Run("wait 0.9"), "I Was hitted"));
		Assert.True(player != null);
		Assert.Contains("I Was hitted", Play.Run("wait 0.04"));
		// The third hit, 0.04 s after the player survives the second, destroys the player.
		Assert.True(player == null);
	}

	/// <summary>
	/// The extra wait before reaching the exit sets the medal: none gives Gold, 0.6 s Silver, 0.9 s
	/// Bronze.
	/// </summary>
	[Theory]
	[InlineData("0", "Gold")]
	[InlineData("0.6", "Silver")]
	[InlineData("0.9", "Bronze")]
	public void TheExitOpensOnceAllAreDeadAndGivesTheMedalOfTheTime(string wait, string medal)
	{
		Play.Load(1);
		Transform door = GameObject.Find("EndDoor").transform;
		// Reaching the exit while enemies live prints no win.
		string early = Play.Run("walk -3", "walk 3");
		Assert.DoesNotContain("You won", early);
		Play.Run("walk 1", "walk -1", "wait 3.6", "click", "turn -45", "click", "turn 135", "wait 0.9", "click", "wait 0.6");
		// An angle between -110° and -95° shows the door has swung open once every enemy is down.
		Assert.InRange(Play.Angle(door), -110, -95);
		string end = Play.Run("wait " + wait, "turn 90", "walk 3");
		Assert.Contains($"| You won the {medal} Medal |", Play.Screen(end));
		Assert.True(door == null);
		Assert.DoesNotContain("screen:", Play.Run("wait 2.9"));
		// After 2.9 silent seconds the game tries the next level, which is missing from the build.
		Assert.Contains("error: level 2 is not in the build", Play.Run("wait 0.2"));
	}
}

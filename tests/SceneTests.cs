/*
 * Drives the title screens and level 1 through Play, reading the last printed screen line and the
 * scene objects. The tests cover the title flow, the start door and countdown, the fade-in, the
 * music carried across loads, pause, look sensitivity and sprint. Most tests reload a scene first,
 * so no state passes from one test to the next.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void TitleScreensLeadToTheLevel()
	{
		Play.Load(0);
		Assert.Equal("carreNoir 1.0 | FASTBACK | Press Space To Travel Through Time", Play.Screen(Play.Run("")));
		// Space plus one second removes the prompt and shows the brief at y ≈ 0.2.
		Assert.Equal("carreNoir 1.0 | FASTBACK", Play.Screen(Play.Run("Space", "wait 1")));
		Transform brief = GameObject.Find("Brief").transform;
		Assert.True(brief.renderer.enabled);
		Assert.StartsWith("Are you ready?", brief.GetComponent<TextMesh>().text);
		Assert.Equal(0.2f, brief.localPosition.y, 0.01f);
		Assert.Equal("carreNoir 1.0 | controls 1.0 | FASTBACK | [Continue]", Play.Screen(Play.Run("Space")));
		Play.Run("button Continue");
		Assert.Equal(1, Application.loadedLevel);

		Play.Load(0);
		// Three Spaces alone also reach level 1, without the Continue button.
		Play.Run("Space", "Space", "Space");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void DoorOpensThenTheCountdownRunsAndReloadsAtZero()
	{
		Play.Load(1);
		Transform door = GameObject.Find("StartDoor").transform;
		GameObject manager = GameObject.FindWithTag("Manager");
		Play.Run("wait 2.9");
		// At 2.9 s the door still faces +z, that is, it is closed.
		Assert.Equal(0, Play.Angle(door), 3);
		// The two enemies that shoot from the start go down, so only the countdown ends the run.
		string start = Play.Run("wait 0.7", "click", "turn -45", "click");
		Assert.InRange(Play.Angle(door), -110, -95);
		// The countdown starts at three seconds and shows 0.1 after another 2.8 s.
		Assert.Contains("screen: 0:03.0 | Tx_Cursor 1.0 |", start);
		string countdown = Play.Run("wait 2.8");
		Assert.Contains("screen: 0:02.5 | Tx_Cursor 1.0 |", countdown);
		Assert.StartsWith("0:00.1 |", Play.Screen(countdown));
		Assert.True(manager != null);
		Play.Run("wait 0.2");
		// At zero the manager is destroyed as the level reloads.
		Assert.True(manager == null);
	}

	[Fact]
	public void FadeInClearsAtAFifthASecond()
	{
		Play.Load(1);
		Assert.Contains("| fadeTexture 1.0 |", Play.Screen(Play.Run("")));
		// The fade falls 0.2 per second: 1.0 − 0.2 × 2.5 = 0.5.
		Assert.Contains("| fadeTexture 0.5 |", Play.Screen(Play.Run("wait 2.5")));
		Assert.Contains("| fadeTexture 0.0 |", Play.Screen(Play.Run("wait 2.3")));
	}

	[Fact]
	public void MusicSurvivesLevelLoads()
	{
		Play.Load(0);
		GameObject music = GameObject.Find("Musique");
		Play.Run("Space", "Space", "Space");
		Assert.Equal(1, Application.loadedLevel);
		Play.Load(1);
		// The music object found in level 0 is still alive after two level loads.
		Assert.True(music != null);
	}

	[Fact]
	public void PauseFreezesTheRunUntilEscapeOrContinue()
	{
		Play.Load(1);
		MouseLook[] looks = { Play.Find<MouseLook>("Player"), Play.Find<MouseLook>("MainCamera") };
		void Paused(bool paused)
		{
			// Paused means time stops and the cursor is freed; resumed means the reverse.
			Assert.Equal((paused ? 0 : 1, !paused, paused), (Time.timeScale, Screen.lockCursor, Screen.showCursor));
			Assert.All(looks, look => Assert.Equal(!paused, look.enabled));
		}
		Play.Run("wait 3.7");
		Assert.Contains("| pauseTexture 1.0 | Pause | Sensibility | <4.0> | [Continue] |", Play.Screen(Play.Run("Escape")));
		Paused(true);
		// A paused frame prints nothing, not even a screen line.
		Assert.Equal("", Play.Run("wait 1"));
		Assert.Contains("| Tx_Cursor 1.0 |", Play.Screen(Play.Run("Escape")));
		Paused(false);
		Play.Run("Escape");
		// Continue resumes just as a second Escape does.
		Assert.Contains("ButtonPressed", Play.Run("button Continue"));
		Paused(false);
	}

	[Fact]
	public void LookSensitivityFollowsTheSliderAndDropsOnThePillowLayer()
	{
		Play.Load(1);
		MouseLook body = Play.Find<MouseLook>("Player"), camera = Play.Find<MouseLook>("MainCamera");
		Play.Run("Escape", "slider 7", "Escape", "turn 90");
		// The slider value reaches both axes of the camera and the body's horizontal axis.
		Assert.Equal((7f, 7f, 7f), (camera.sensitivityX, camera.sensitivityY, body.sensitivityX));
		Play.Run("turn -90");
		// Turning back drops all three to 1.
		Assert.Equal((1f, 1f, 1f), (camera.sensitivityX, camera.sensitivityY, body.sensitivityX));
	}

	[Fact]
	public void SprintHoldsWhileLeftShiftIsDown()
	{
		Play.Load(1);
		CharacterMotorMovement movement = Play.Find<CharacterMotor>("Player").movement;
		Play.Run("LeftShift", "");
		// Holding LeftShift doubles every top speed, from 6 to 12, and triples acceleration, from
		// 40 to 120; releasing it restores them.
		Assert.Equal((12f, 12f, 12f, 120f), (movement.maxForwardSpeed, movement.maxSidewaysSpeed, movement.maxBackwardsSpeed, movement.maxGroundAcceleration));
		Play.Run("up LeftShift");
		Assert.Equal((6f, 6f, 6f, 40f), (movement.maxForwardSpeed, movement.maxSidewaysSpeed, movement.maxBackwardsSpeed, movement.maxGroundAcceleration));
	}
}

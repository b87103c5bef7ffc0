/*
 * Plays a run from the start of the Level scene, stepping game time frame by frame and then
 * checking halls, collectibles, power-ups, fog, crashes and the tutorial. The constructor types
 * Play, so each test begins at the start of a fresh run. Tests move objects next to the player, or
 * spawn power-up prefabs at its position, to trigger pickups. They read the outcome from the game
 * variables, RenderSettings fog, the audio one-shots and the camera effects. Flags gathers the
 * three power-up states in shield, time, magnet order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : CGameTest
{
	/// <summary>
	/// The x positions of the three lanes, in ascending order, for comparing with where obstacles
	/// and pickups land.
	/// </summary>
	private static readonly float[] m_sngLANES = { -5, 0, 5 };

	public RunTests()
	{
		Type("Play");
	}

	private static Transform Player { get { return GameObject.Find("Player").transform; } }

	[Fact]
	public void HallsBehindMoveAheadAndReRollTheirObstacles()
	{
		// After 2.1 seconds the first hall has moved ahead to z 120 and shows no obstacle yet.
		Type("wait 2.1");
		BHall clsHall = Object.FindObjectsOfType<BHall>()[0];
		Assert.Equal(120, clsHall.transform.position.z);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Obstacle").Where(objObstacle => objObstacle.name != "Obstacles"));

		Frames(3);
		int intShown = 0;
		HashSet<float> objPassageLanes = new HashSet<float>();
		// Toggling each obstacle re-rolls it as the hall does. The shown count must fall between
		// 20% and 32% of 1600, that is 320 to 512, and Passage4 must land in all three lanes.
		for (int intRoll = 0; intRoll < 400; intRoll++)
		{
			foreach (Transform trsObstacle in clsHall.transform.Cast<Transform>().First(trsChild => trsChild.name == "Obstacles"))
			{
				trsObstacle.gameObject.SetActive(false);
				trsObstacle.gameObject.SetActive(true);
				intShown += trsObstacle.gameObject.activeInHierarchy ? 1 : 0;
				if (trsObstacle.name == "Passage4")
					objPassageLanes.Add(trsObstacle.position.x);
			}
		}
		Assert.InRange(intShown, 1600 * 0.2, 1600 * 0.32);
		Assert.Equal(m_sngLANES, objPassageLanes.OrderBy(sngLane => sngLane));

		foreach (BRandomTile clsTile in Object.FindObjectsOfType<BRandomTile>())
		{
			Assert.Contains(clsTile.GetComponent<MeshFilter>().mesh.name, new[] { "Tile1", "Tile2" });
			// Tiles are turned only by whole quarter turns.
			Assert.Equal(0, clsTile.transform.eulerAngles.y % 90);
		}
	}

	[Fact]
	public void ALightTakenPushesTheFogBackAndMovesAhead()
	{
		Transform trsLight = GameObject.Find("Light").transform;
		// Placed just ahead of the player, so it is taken within 0.1 seconds.
		trsLight.position = new Vector3(0, 2, 2);
		RenderSettings.fogStartDistance = 10;
		RenderSettings.fogEndDistance = 20;
		Type("wait 0.1");

		Assert.Equal(1, Variables.LevelStatistics.LightsCollected);
		// The fog is pushed back by 20, from 10 and 20 to 30 and 40. The start may already have
		// closed in slightly.
		Assert.InRange(RenderSettings.fogStartDistance, 29, 30);
		Assert.Equal(40, RenderSettings.fogEndDistance);
		Assert.Equal(new[] { "Collectible" }, Audio.OneShots);
		Assert.Equal(82, trsLight.position.z);
		Assert.Contains(trsLight.position.x, m_sngLANES);
	}

	[Fact]
	public void AMagnetPullsLightsToTheStandingPlayer()
	{
		// The player stands still, so only the magnet can bring a light that is 15 ahead and one
		// lane over into reach within a second.
		Variables.PowerUpStatistics.HasMagnet = true;
		GameObject.Find("Light").transform.position = new Vector3(5, 2, 15);
		Frames(1);

		Assert.Equal(1, Variables.LevelStatistics.LightsCollected);
	}

	[Fact]
	public void AMoonbeamTakenIsCreditedAndMovesFarAhead()
	{
		Transform trsMoonbeam = GameObject.Find("Moonbeam").transform;
		trsMoonbeam.position = new Vector3(0, 2, 1);
		Frames(0.1f);

		Assert.Equal(1, Unibiller.GetCurrencyBalance("Moonbeams"));
		Assert.Equal("1", Find<Text>("MoonbeamCounter").text);
		// The Moonbeam moves from z 1 to z 801.
		Assert.Equal(801, trsMoonbeam.position.z);
	}

	[Fact]
	public void PowerUpsSpawnAndLastTheirDurationsWithTheirGlow()
	{
		BPowerUp clsSpawned = Object.FindObjectsOfType<BPowerUp>().Single();
		Assert.Contains(clsSpawned.name, new[] { "Shield(Clone)", "Time(Clone)", "Magnet(Clone)" });
		Assert.Contains(clsSpawned.transform.position.x, m_sngLANES);

		GameObject[] objPowerUps = Find<BPowerUps>("PowerUps").PowerUps;
		// Set to 12 so the time power-up has a known duration, like the other two.
		Variables.PowerUpStatistics.TimeDuration = 12;
		Color[] objTints = { new Color(0, 1, 0, 0), new Color(0, 0, 1, 0), new Color(1, 0, 0, 0) };
		for (int intPowerUp = 0; intPowerUp < 3; intPowerUp++)
		{
			GameObject objPowerUp = (GameObject)Object.Instantiate(objPowerUps[intPowerUp], Player.position, Quaternion.identity);
			int intDuration = new[] { Variables.PowerUpStatistics.ShieldDuration, Variables.PowerUpStatistics.TimeDuration, Variables.PowerUpStatistics.MagnetDuration }[intPowerUp];
			GlowEffect objGlow = Camera.main.GetComponent<GlowEffect>();
			Frames(0.1f);
			// Skip and Concat set only this power-up's flag: index 0 gives true,false,false; index
			// 1 gives false,true,false; index 2 gives false,false,true.
			Assert.Equal(new[] { true, false, false }.Skip(3 - intPowerUp).Concat(new[] { true, false, false }).Take(3), Flags());
			Assert.True(objGlow.enabled);
			Assert.Equal(objTints[intPowerUp], objGlow.glowTint);

			// The glow blinks in the last two seconds. It is off just after the blinking starts,
			// on again 0.25 seconds later, and gone two seconds after that, together with the flag
			// and the pickup object.
			Frames(intDuration - 2 + 0.2f);
			Assert.False(objGlow.enabled);
			Frames(0.25f);
			Assert.True(objGlow.enabled);
			Frames(2);
			Assert.Equal(new[] { false, false, false }, Flags());
			Assert.False(objGlow.enabled);
			// Unity's bool conversion is false once the object has been destroyed.
			Assert.False(objPowerUp);
		}
	}

	[Fact]
	public void APowerUpEndingLeavesThoseCollectedAfterItRunning()
	{
		// The first shield is taken at about 5.1 seconds, then a second shield and a magnet 5
		// seconds later. By the check the first shield's time is up, but the later pickups keep
		// shield and magnet on and the ledge collider off.
		Frames(5.1f);
		GameObject[] objPowerUps = Find<BPowerUps>("PowerUps").PowerUps;
		Object.Instantiate(objPowerUps[0], Player.position, Quaternion.identity);
		Frames(5);
		Object.Instantiate(objPowerUps[0], Player.position, Quaternion.identity);
		Object.Instantiate(objPowerUps[2], Player.position, Quaternion.identity);
		Frames(4.8f);
		GameObject objLedge = Obstacle("Ledge1A");
		Frames(0.5f);
		Assert.Equal(new[] { true, false, true }, Flags());
		Assert.True(Camera.main.GetComponent<GlowEffect>().enabled);
		Assert.False(objLedge.GetComponent<BoxCollider>().enabled);
		Frames(5);
		Assert.Equal(new[] { false, false, false }, Flags());
		Assert.False(Camera.main.GetComponent<GlowEffect>().enabled);
	}

	private static bool[] Flags()
	{
		return new[] { Variables.PowerUpStatistics.HasShield, Variables.PowerUpStatistics.HasTime, Variables.PowerUpStatistics.HasMagnet };
	}

	[Fact]
	public void AShieldLetsThePlayerThroughAWallAndTurnsCollidersBackOn()
	{
		// With a shield, both shown obstacles lose their colliders and the player keeps only
		// rotation frozen. Ten seconds later the ledge collider is on again.
		Frames(5.1f);
		GameObject objLedge = Obstacle("Ledge1A");
		Object.Instantiate(Find<BPowerUps>("PowerUps").PowerUps[0], Player.position, Quaternion.identity);
		Frames(0.1f);
		Assert.False(objLedge.GetComponent<BoxCollider>().enabled);
		Assert.False(Obstacle("Cube").GetComponent<BoxCollider>().enabled);

		Type("wait 1.5");
		Assert.Equal(RigidbodyConstraints.FreezeRotation, Player.GetComponent<Rigidbody>().constraints);
		Frames(10);
		Assert.True(objLedge.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void TheDarknessClosesInAndFollowsThePlayer()
	{
		Frames(0.5f);
		// Fog end holds at 40 while the start sits near 27. Once the start is forced far out, the
		// end closes in instead, by about 3 in half a second, and stops at 20.
		Assert.InRange(RenderSettings.fogStartDistance, 26.8f, 27);
		Assert.Equal(40, RenderSettings.fogEndDistance);
		RenderSettings.fogStartDistance = -100;
		Frames(0.5f);
		Assert.Equal(-100, RenderSettings.fogStartDistance);
		Assert.InRange(RenderSettings.fogEndDistance, 36.9f, 37.1f);
		RenderSettings.fogEndDistance = 20.05f;
		Frames(0.5f);
		Assert.InRange(RenderSettings.fogEndDistance, 19.9f, 20);

		Transform trsDarkness = GameObject.Find("Darkness").transform;
		Type("wait 1");
		// The darkness stays 3 above the player. With the constraints removed, the darkness moves
		// back with the player by about 6 in a second.
		Assert.Equal(Player.position + Vector3.up * 3, trsDarkness.position);
		Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		float sngZ = trsDarkness.position.z;
		Frames(1);
		Assert.InRange(trsDarkness.position.z, sngZ - 6.1f, sngZ - 5.9f);
	}

	[Fact]
	public void ACrashEndsTheRunOnceAndShowsCompleteAfterThreeSeconds()
	{
		Frames(5.1f);
		Obstacle("Cube");
		Variables.LevelStatistics.LightsCollected = 2;
		Variables.PowerUpStatistics.HasMagnet = true;
		// Moving left into the shown cube after five seconds ends the run with time 5, distance 8
		// and score 10, which is the distance plus the 2 lights.
		Type("left", "wait 1");

		Assert.True(Camera.main.GetComponent<MotionBlur>().enabled);
		Assert.False(Audio.isPlaying);
		Assert.Equal(new[] { "Collision" }, Audio.OneShots);
		Assert.Equal(CGameManager.CGameVariables.ELevelState.Ended, Variables.LevelState);
		Assert.Equal(new[] { 5, 8, 10 }, new[] { Variables.LevelStatistics.Time, Variables.LevelStatistics.Distance, Variables.LevelStatistics.Score });
		Assert.True(Player.position.z < 0);
		Assert.False(Find<Canvas>("Complete").enabled);

		// Moving the player after the crash brings no second collision sound. The magnet is
		// cleared, and Complete shows only after three seconds.
		Player.position = new Vector3(-5, 1, 10);
		Frames(3);
		Assert.Single(Audio.OneShots);
		Assert.False(Variables.PowerUpStatistics.HasMagnet);
		Assert.True(Find<Canvas>("Complete").enabled);
		Type("Retry");
		Assert.Equal(0, Player.position.z);
	}

	[Fact]
	public void TheTutorialShowsTheDevicesInstructionsInTurnThenGoes()
	{
		BTutorialText clsTutorial = Find<BTutorialText>("Tutorial");
		Assert.Equal(clsTutorial.MobileInstructions[0], Find<Text>("Tutorial").text);
		Type("Tutorial");
		Assert.Equal(clsTutorial.MobileInstructions[1], Find<Text>("Tutorial").text);
		// Three taps in all step through the mobile instructions and then remove the tutorial.
		Type("Tutorial", "Tutorial");
		Assert.Null(GameObject.Find("Tutorial"));

		// On a computer platform the same tutorial shows the computer instructions.
		Application.platform = RuntimePlatform.WindowsPlayer;
		Boot("");
		Type("Play");
		Assert.Equal(clsTutorial.ComputerInstructions[0], Find<Text>("Tutorial").text);
	}

	[Fact]
	public void ParticlesStartEmittingAFrameAfterTheyAreEnabled()
	{
		ParticleSystem objParticles = Find<ParticleSystem>("Particles");
		// Emission stays off on the frame the object is enabled. It starts, along with playing,
		// one frame later.
		objParticles.isPlaying = false;
		objParticles.gameObject.SetActive(false);
		objParticles.gameObject.SetActive(true);
		Assert.False(objParticles.enableEmission);
		Application.Frame();
		Assert.True(objParticles.enableEmission && objParticles.isPlaying);
	}
}

// The game's scenes, built in code as the editor would hold them (scenes are not written), by build index:
// 0 Main, 1 Title, 2 Level, 3 Options, 4 Store, 5 Leaderboard; with the buttons each binds
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class CScenes
{
	/// <summary>
	/// Names and SetUps are read together by build index, so entry i of one belongs to entry i of
	/// the other. A new scene needs both arrays extended at the same position. Program hands both
	/// arrays to Application.Boot.
	/// </summary>
	public static readonly string[] Names = { "Main", "Title", "Level", "Options", "Store", "Leaderboard" };
	/// <summary>
	/// Each set-up builds its whole scene in code. All but Level call NewScene first, and Level
	/// calls it only after creating the Player.
	/// </summary>
	public static readonly Action[] SetUps = { MainScene, Title, Level, Options, Store, Leaderboard };
	// The buttons of the scene loaded, by name, each with what a tap on it calls
	public static Dictionary<string, KeyValuePair<GameObject, Action>> Buttons = new Dictionary<string, KeyValuePair<GameObject, Action>>();

	private static void MainScene()
	{
		// Main binds no buttons, and NewScene adds no EventSystem while the loaded level is 0.
		NewScene(null);
		Add("Main").AddComponent<BMain>();
		GameObject objAudio = Add("Audio");
		objAudio.AddComponent<AudioSource>();
		BAudio clsAudio = objAudio.AddComponent<BAudio>();
		// The clips carry only names, which match the members of EAudio; Program prints the
		// playing clip's name as the music.
		clsAudio.TitleScene = new AudioClip { name = "TitleScene" };
		clsAudio.LevelScene = new AudioClip { name = "LevelScene" };
		clsAudio.Play = new AudioClip { name = "Play" };
		clsAudio.Collision = new AudioClip { name = "Collision" };
		clsAudio.Collectible = new AudioClip { name = "Collectible" };
		objAudio.AddComponent<BDontDestroyOnLoad>();
	}

	private static void Title()
	{
		NewScene(null);
		BTitleScreenMenuOptions clsMenu = Add("MenuOptions").AddComponent<BTitleScreenMenuOptions>();
		// The foreach variable is fresh on each pass, so each lambda keeps its own scene name; the
		// Level button is named Play, and that is what a player types.
		foreach (string strScene in new[] { "Level", "Options", "Store", "Leaderboard" })
			Button(strScene == "Level" ? "Play" : strScene, null, () => clsMenu.GoToScene(strScene));
		// Set to null first so the lambda can capture the variable; the lambda reads it only on a
		// tap, after AddComponent has filled it.
		BLogInWithFacebookButton clsLogIn = null;
		clsLogIn = Button("Facebook", null, () => clsLogIn.LogInToFacebook()).AddComponent<BLogInWithFacebookButton>();
	}

	private static void Options()
	{
		NewScene(null);
		BOptionsScreenMenuOptions clsOptions = Add("OptionsMenu").AddComponent<BOptionsScreenMenuOptions>();
		Button("Music", null, clsOptions.ToggleMusic);
		Button("Sounds", null, clsOptions.ToggleSound);
		Button("Back", null, clsOptions.MainMenuButton);
	}

	private static void Store()
	{
		NewScene(null);
		GameObject objRemoveAdsImage = Add("RemoveAdsImage");
		objRemoveAdsImage.AddComponent<Image>();
		GameObject objPlate = Add("PurchaseMoonbeamsPlate");
		BPurchaseMoonbeamsPlate clsPlate = objPlate.AddComponent<BPurchaseMoonbeamsPlate>();
		// This counter sits at the scene root, not under the plate, and the one Text object is
		// then shared by the plate, BStore and BStoreItems.
		clsPlate.MoonbeamCounter = Text("MoonbeamCounter", null);
		BStore clsStore = Add("Store").AddComponent<BStore>();
		BStoreItems clsItems = clsStore.gameObject.AddComponent<BStoreItems>();
		clsStore.MoonbeamCounter = clsItems.MoonbeamCounter = clsPlate.MoonbeamCounter;
		clsStore.ShieldCounter = clsItems.ShieldCounter = Text("ShieldCounter", null);
		clsStore.SlowDownCounter = clsItems.SlowDownCounter = Text("SlowDownCounter", null);
		clsStore.MagnetCounter = clsItems.MagnetCounter = Text("MagnetCounter", null);
		clsStore.RemoveAdsImage = clsItems.RemoveAdsImage = objRemoveAdsImage;
		clsItems.PurchaseMoonbeamsPlate = objPlate.AddComponent<Animator>();
		foreach (string strItem in new[] { "Shield", "SlowDown", "Magnet", "RemoveAds" })
			Button(strItem, null, () => clsItems.PurchaseStoreItem(strItem));
		// Parented to the plate, so this button is hidden whenever the plate is inactive.
		Button("Moonbeams100", objPlate, () => clsPlate.PurchaseMoonbeams("Moonbeams100"));
		Button("Back", null, () => clsStore.GoToScene("Title"));
	}

	private static void Leaderboard()
	{
		NewScene(null);
		Add("Leaderboard").AddComponent<BLeaderboard>();
		BTitleScreenMenuOptions clsMenu = Add("MenuOptions").AddComponent<BTitleScreenMenuOptions>();
		Button("Back", null, () => clsMenu.GoToScene("Title"));
	}

	private static void Level()
	{
		RenderSettings.fogStartDistance = 30;
		RenderSettings.fogEndDistance = 40;
		// The Player is built before NewScene so the camera can be parented to it.
		GameObject objPlayer = Add("Player", null, 0, 1, 0);
		// Program counts the run as on while the constraints are anything but None, so this freeze
		// also marks the run as going.
		objPlayer.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		objPlayer.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		GameObject objCamera = NewScene(objPlayer);
		objCamera.AddComponent<MotionBlur>().enabled = false;
		objCamera.AddComponent<GlowEffect>().enabled = false;

		GameObject[] objTiles = { Tile("Tile1"), Tile("Tile2") };
		// There are three halls of 40 units, at z 0, 40 and 80. In the second hall the obstacles
		// stand at z 50, 60, 70 and 75, and their x values of -5, 0 and 5 are the lanes Program
		// clamps the player to.
		for (int intHall = 0; intHall < 3; intHall++)
		{
			GameObject objHall = Add("Hall", null, 0, 0, intHall * 40);
			objHall.AddComponent<BHall>();
			GameObject objFloor = Add("Floor", objHall, 0, 0, intHall * 40);
			objFloor.AddComponent<MeshFilter>();
			objFloor.AddComponent<BRandomTile>().Tiles = objTiles;
			GameObject objObstacles = Add("Obstacles", objHall, 0, 0, intHall * 40);
			objObstacles.tag = "Obstacle";
			Obstacle("Cube", objObstacles, -5, intHall * 40 + 10);
			Obstacle("Ledge1A", objObstacles, 0, intHall * 40 + 20);
			Obstacle("WoodBeam", objObstacles, 5, intHall * 40 + 30);
			Obstacle("Passage4", objObstacles, 0, intHall * 40 + 35);
		}

		Trigger(Add("Light", null, 0, 2, 60)).AddComponent<BCollectibleLight>();
		Trigger(Add("Moonbeam", null, 0, 2, 100)).AddComponent<BCollectibleMoonbeam>().MoonbeamCounter = Text("MoonbeamCounter", null);
		// These power-ups get no position or parent here; only their holder below is placed, at z
		// 150.
		GameObject[] objPowerUps = { Trigger(GameObject.Prefab("Shield")), Trigger(GameObject.Prefab("Time")), Trigger(GameObject.Prefab("Magnet")) };
		foreach (GameObject objPowerUp in objPowerUps)
			objPowerUp.AddComponent<BPowerUp>();
		Trigger(Add("PowerUps", null, 0, 1, 150)).AddComponent<BPowerUps>().PowerUps = objPowerUps;

		Add("Darkness").AddComponent<BDemoDarkness>().Character = objPlayer;
		Add("Illuminance").AddComponent<BDemoIlluminance>();
		Text objTutorialText = Text("Tutorial", null);
		BTutorialText clsTutorial = objTutorialText.gameObject.AddComponent<BTutorialText>();
		clsTutorial.ComputerInstructions = new[] { "Press the left and right arrows to change lanes", "Collect lights to keep the darkness back", "Collect moonbeams to spend in the store" };
		clsTutorial.MobileInstructions = new[] { "Swipe left and right to change lanes", "Collect lights to keep the darkness back", "Collect moonbeams to spend in the store" };
		// This is bound without a Button component, so typing Tutorial reaches NextInstruction
		// while the text is active.
		Bind(objTutorialText.gameObject, clsTutorial.NextInstruction);
		GameObject objParticles = Add("Particles");
		objParticles.AddComponent<ParticleSystem>();
		objParticles.AddComponent<CFX_ShurikenThreadFix>();

		GameObject objComplete = Add("Complete");
		Canvas objCanvas = objComplete.AddComponent<Canvas>();
		// While this canvas is off, Program hides Retry, Back and Share, all of which sit under
		// it.
		objCanvas.enabled = false;
		objPlayer.AddComponent<BDemoEndCollision>().Complete = objCanvas;
		GameObject objMenuOptions = Add("MenuOptions", objComplete);
		BTitleScreenMenuOptions clsMenu = objMenuOptions.AddComponent<BTitleScreenMenuOptions>();
		Button("Retry", objMenuOptions, () => clsMenu.GoToScene("Level"));
		Button("Back", objMenuOptions, () => clsMenu.GoToScene("Title"));
		GameObject objLoading = Add("Loading", objComplete);
		objLoading.SetActive(false);
		GameObject objShare = Add("Share", objComplete);
		// Share has an EventTrigger and no Button, so it counts as shown only while that trigger
		// is enabled too.
		objShare.AddComponent<EventTrigger>();
		BFacebookShare clsShare = objShare.AddComponent<BFacebookShare>();
		clsShare.MenuOptions = objMenuOptions;
		clsShare.Loading = objLoading;
		Bind(objShare, clsShare.PostScoreToFacebook);
	}

	// A new scene's camera (under objParent, if any) and, where there are buttons, its EventSystem
	private static GameObject NewScene(GameObject objParent)
	{
		// Cleared first so the last scene's buttons can no longer be typed; each set-up binds its
		// buttons after this call.
		Buttons.Clear();
		GameObject objCamera = Add("Main Camera", objParent);
		objCamera.tag = "MainCamera";
		objCamera.AddComponent<Camera>();
		if (Application.loadedLevel != 0)
			Add("EventSystem").AddComponent<EventSystem>();
		return objCamera;
	}

	/// <summary>
	/// The position is set after parenting and is a world position, so coordinates are absolute,
	/// not offsets: a Floor under the hall at z 40 is also at z 40, not 80.
	/// </summary>
	private static GameObject Add(string strName, GameObject objParent = null, float sngX = 0, float sngY = 0, float sngZ = 0)
	{
		GameObject objObject = new GameObject(strName);
		if (objParent != null)
			objObject.transform.parent = objParent.transform;
		objObject.transform.position = new Vector3(sngX, sngY, sngZ);
		return objObject;
	}

	private static Text Text(string strName, GameObject objParent)
	{
		return Add(strName, objParent).AddComponent<Text>();
	}

	private static GameObject Button(string strName, GameObject objParent, Action objTap)
	{
		GameObject objButton = Add(strName, objParent);
		objButton.AddComponent<Image>();
		objButton.AddComponent<Button>();
		Bind(objButton, objTap);
		return objButton;
	}

	private static void Bind(GameObject objButton, Action objTap)
	{
		// Keyed by object name, so a later binding with the same name replaces the earlier entry.
		Buttons[objButton.name] = new KeyValuePair<GameObject, Action>(objButton, objTap);
	}

	private static GameObject Trigger(GameObject objObject)
	{
		// A 2 by 2 by 2 box set as a trigger; Program lists it among the colliders ahead of the
		// player.
		BoxCollider objCollider = objObject.AddComponent<BoxCollider>();
		objCollider.isTrigger = true;
		objCollider.size = new Vector3(2, 2, 2);
		return objObject;
	}

	private static void Obstacle(string strName, GameObject objObstacles, float sngX, float sngZ)
	{
		GameObject objObstacle = Add(strName, objObstacles, sngX, 1, sngZ);
		objObstacle.tag = "Obstacle";
		// Both the container and each obstacle carry the Obstacle tag; each box is 4 wide, 2 high
		// and 2 deep around its lane.
		objObstacle.AddComponent<BoxCollider>().size = new Vector3(4, 2, 2);
		objObstacle.AddComponent<BRandomActive>();
	}

	private static GameObject Tile(string strName)
	{
		GameObject objTile = GameObject.Prefab(strName);
		objTile.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = strName };
		return objTile;
	}
}

using UnityEngine;

// The game's two scenes and its prefabs, as the Unity editor would have saved them: the objects
// with their names, tags, scripts and inspector values. Art and sounds are blank placeholders.
public static class Scenes
{
	// Each level's start (GameManager.SetTractorPosition: x, z, heading) and its number of targets.
	static readonly float[,] levels = {
		{ 537.2228f, 259.2601f, 180, 1 }, { 492.6331f, 89.41293f, 269.3f, 2 }, { 492.6331f, 89.41293f, 269.3f, 3 },
		{ 352.0813f, 63.00357f, 0, 3 }, { 61.91893f, 228.3668f, 270, 3 }, { 61.78954f, 232.6955f, 269.3f, 5 },
		{ 309.0993f, 11.69014f, 269.3f, 7 }, { 309.0993f, 93.06865f, 269.3f, 8 }, { 377.0049f, 347.7141f, 269.3f, 3 },
		{ 61.78954f, 298.6558f, 269.3f, 4 }, { 61.91893f, 228.3668f, 270, 4 }, { 371.4267f, 346.0803f, 270, 8 } };

	public static void Register ()
	{
		// A scene is an Action, so MainMenu's returned root is dropped here; Game already returns
		// nothing.
		Engine.scenes[0] = () => MainMenu ();
		Engine.scenes[1] = Game;
		Engine.prefabs["Menu/MainMenu"] = MainMenu;
		Engine.prefabs["Menu/LevelSelection"] = LevelSelection;
		Engine.prefabs["Menu/Description"] = () => {
			GameObject root = Make ("Description");
			root.AddComponent<Description> ();
			Make ("Label", "DescriptionLabel", root).AddComponent<UILabel> ();
			return root;
		};
		// A foreach variable is fresh in each pass, so each lambda keeps its own menu name.
		foreach (string menu in new[] { "Loading", "PauseMenu", "LevelClearMenu", "LevelFailedMenu", "RateUsMenu" })
			Engine.prefabs["Menu/" + menu] = () => Make (menu);
		for (int level = 1; level <= 12; level++) {
			// A for loop shares one variable, so without this copy every level lambda would see 13
			// once the loop ends.
			int n = level;
			// The keys run Level01 to Level09, then Level010 to Level012.
			Engine.prefabs["Levels/Level0" + n] = () => Level (n);
		}
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so everything made here
	/// belongs to the current scene. Engine.objects is cleared on the next LoadScene.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject g = new GameObject (name);
		g.tag = tag;
		if (parent) g.transform.parent = parent.transform;
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	static GameObject MainMenu ()
	{
		GameObject root = Make ("MainMenu", "MainMenu");
		Make ("Title", parent: root, y: 1.5f).AddComponent<MenuAnimation> ();
		string[] buttons = { "PlayButton", "RateUsButton", "MoreAppsButton" };
		for (int i = 0; i < buttons.Length; i++) {
			// The three buttons stand at y 0.2, -0.2 and -0.6.
			GameObject button = Make (buttons[i], parent: root, x: 2.5f, y: 0.2f - 0.4f * i);
			button.AddComponent<MenuAnimation> ();
			button.AddComponent<MainMenuListener> ();
		}
		return root;
	}

	static GameObject LevelSelection ()
	{
		GameObject root = Make ("LevelSelection", "LevelSelection");
		LevelManager manager = root.AddComponent<LevelManager> ();
		// Slot i holds the lock of the button named i + 1, and those names are what the click
		// command matches.
		manager.lockArray = new GameObject[12];
		GameObject levels = Make ("Levels", parent: root, y: 2);
		levels.AddComponent<LevelAnimation> ();
		for (int i = 0; i < 12; i++) {
			GameObject button = Make ((i + 1).ToString (), parent: levels);
			button.AddComponent<LevelSelectionListener> ();
			manager.lockArray[i] = Make ("Lock" + (i + 1), parent: button);
		}
		GameObject back = Make ("BackButton", parent: root, x: -2.5f);
		back.AddComponent<LevelAnimation> ();
		back.AddComponent<LevelSelectionListener> ();
		Make ("Panel", parent: root, y: -1).AddComponent<LevelAnimation> ();
		return root;
	}

	// Targets lie 10, 20, .. units ahead of the start, turned so that the car stopped on them
	// faces 90 degrees off their heading; the cone stands 5 units behind the start.
	static GameObject Level (int n)
	{
		GameObject root = Make ("Level0" + n);
		// The heading is set first so that forward points the level's way. For level 1 (180
		// degrees), forward is about (0, 0, -1), so the lot sits at z 249.26 and the cone at z
		// 264.26.
		root.transform.eulerAngles = new Vector3 (0, levels[n - 1, 2], 0);
		Vector3 start = new Vector3 (levels[n - 1, 0], 0.2468622f, levels[n - 1, 1]), forward = root.transform.forward;
		for (int i = 1; i <= levels[n - 1, 3]; i++) {
			// Level 1 gets a single ParkingLot; the other levels get GarbagLot1, GarbagLot2 and so
			// on.
			GameObject target = Make (n == 1 ? "ParkingLot" : "GarbagLot" + i, "Targets", root);
			target.transform.position = start + forward * (10 * i);
			target.transform.eulerAngles = new Vector3 (0, levels[n - 1, 2] + 90, 0);
			// As a trigger with radius 2, the lot gets OnTriggerStay sent to the player on every
			// frame the player is within 2 units.
			Collider lot = target.AddComponent<Collider> ();
			lot.isTrigger = true;
			lot.radius = 2;
		}
		GameObject cone = Make ("TrafficCone", "TrafficCone", root);
		cone.transform.position = start - forward * 5;
		// A solid collider of radius 1 gives one OnCollisionEnter each time the player comes
		// within 1 unit.
		cone.AddComponent<Collider> ().radius = 1;
		return root;
	}

	static void Game ()
	{
		GameObject player = Make ("Player", "Player");
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Collider> ();
		player.AddComponent<MyCarControl> ();
		player.AddComponent<InputControls> ();

		GameObject mainCamera = Make ("Main Camera", "MainCamera");
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<AudioSource> ().clip = new AudioClip { name = "engine" };
		SoundManager sound = mainCamera.AddComponent<SoundManager> ();
		sound.collision = new AudioClip { name = "collision" };
		sound.winningSound = new AudioClip { name = "winning" };
		// View 0 trails the player 3 up and 8 back; view 1 looks down from 40 units above.
		mainCamera.AddComponent<CameraManager> ().views = new[] { new Vector3 (0, 3, -8), new Vector3 (0, 40, 0) };

		Map map = Make ("Map", "Map").AddComponent<Map> ();
		map.mapTexture = new Texture { name = "map" };
		map.pointerTexture = new Texture { name = "pointer" };
		map.garbageTexture = new Texture { name = "garbage" };
		Make ("PauseButton").AddComponent<HudMenuListener> ();
		Make ("CameraButton").AddComponent<HudMenuListener> ();
		Make ("Arrow", y: 3).AddComponent<ArrowAnimation> ();

		// The UI camera that the viewport's corners are placed for.
		Camera uiCamera = Make ("UI Camera").AddComponent<Camera> ();
		// With the default 480-pixel-high screen, size 1 gives 240 pixels per world unit in
		// WorldToScreenPoint.
		uiCamera.orthographicSize = 1;
		GameObject viewport = Make ("Viewport Camera");
		viewport.AddComponent<Camera> ();
		UIViewport ui = viewport.AddComponent<UIViewport> ();
		ui.sourceCamera = uiCamera;
		// Seen through this camera's WorldToScreenPoint on a 1000 by 1000 screen (500 pixels a
		// unit), the corners land at pixels (100, 500) and (300, 200). That is the rectangle from
		// 0.1, 0.2, 0.2 wide and 0.3 high, which the viewport test expects.
		ui.topLeft = Make ("TopLeft", parent: viewport, x: -0.8f).transform;
		ui.bottomRight = Make ("BottomRight", parent: viewport, x: -0.4f, y: -0.6f).transform;

		// Made last, so its scripts come after all the others in each frame's Awake, Start, Update
		// and OnGUI passes, which follow Engine.objects order.
		Make ("GameManager").AddComponent<GameManager> ();
	}
}

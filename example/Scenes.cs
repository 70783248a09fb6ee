// The host's part: builds each scene that the scripts load by name, with the objects, tags and
// Inspector values that the scripts read, as Unity loads them from the game's scene files.
using System;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host calls Build with a scene's name, since Program.Main sets Host.sceneBuilder to it. Each case
/// creates its objects through Go and Ui and fills the public fields the scripts read, so a scene's
/// wiring lives entirely in these methods.
/// </summary>
static class Scenes
{
	/// <summary>
	/// Stays the enum's default value unless Program.Main parses one from its first argument; Ads
	/// copies it into each AdsManager it builds.
	/// </summary>
	public static Market market;

	public static void Build(string scene)
	{
		Console.WriteLine("-- scene " + scene);
		switch (scene)
		{
			case "splash":
				// ScreenFader is given "ads" as its nextLevelName, the scene built by the next
				// case.
				Go("Logo", null, typeof(RectTransform), typeof(Image)).AddComponent<ScreenFader>().nextLevelName = "ads";
				break;
			case "ads":
				Ads(true);
				Go("Patches", null).AddComponent<Patches>().versionCode = 2;
				break;
			case "menu":
				Menu();
				break;
			case "select":
				Select();
				break;
			case "preview1":
			case "preview2":
				GameObject preview = Go("PreviewSceneController", null);
				// The level's digit is taken from the scene's own name: "preview1"[7] is '1',
				// giving "level1", and "preview2" gives "level2", the names of the race cases
				// below.
				preview.AddComponent<LevelLoader>().levelName = "level" + scene[7];
				preview.AddComponent<AdsRunAtStart>().loc = Location.Preview;
				break;
			case "loading":
				// This LevelLoader gets no levelName; its readLevelFromPrefs flag is set instead.
				Go("LevelLoader", null).AddComponent<LevelLoader>().readLevelFromPrefs = true;
				break;
			case "garage":
				Garage();
				break;
			case "level1":
			case "level2":
			case "freeride":
				// All three race scenes build the same objects; only freeride passes true.
				RaceLevel(scene == "freeride");
				break;
			case "exit":
				Go("Quit", null).AddComponent<AdsRunAtStart>().loc = Location.Quit;
				break;
			default:
				// An unknown name prints a line and builds nothing instead of throwing.
				Console.WriteLine("no scene " + scene);
				break;
		}
	}

	/// <summary>
	/// A null parent leaves the object at the root. With false, the local position, rotation and
	/// scale are kept rather than the world ones, as Unity's SetParent reads that argument.
	/// </summary>
	static GameObject Go(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent)
			go.transform.SetParent(parent.transform, false);
		return go;
	}

	// A GUI element; with a text, a label.
	static GameObject Ui(string name, GameObject parent, string text = null, bool active = true)
	{
		// The RectTransform is what makes Program.Screen list the object, and the Text is what it
		// prints as the label. SetActive comes last, so hidden panels get their Text first;
		// Program.Named finds such inactive objects only when asked.
		GameObject go = Go(name, parent, typeof(RectTransform));
		if (text != null)
			go.AddComponent<Text>().text = text;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// DialogButton.Press finds this object by its MAIN tag and sends its method here, so each
	/// scene that has dialogs needs exactly one. Menu, Select, Garage and RaceLevel each call this
	/// once.
	/// </summary>
	static GameObject MainObject()
	{
		GameObject main = Go("MAIN", null);
		main.tag = "MAIN";
		return main;
	}

	// The ads scene's manager; the menu holds a copy too, which gives way to the first.
	static void Ads(bool autoLoadNextScene)
	{
		AdsManager ads = Go("AdsManager", null).AddComponent<AdsManager>();
		ads.market = market;
		ads.bundleVersion = "1.0";
		ads.adcolonyAppId_GP = "app-gp";
		ads.adcolonyZone_GP = "zone-gp";
		ads.adcolonyZoneV4VC_GP = "zone-gp-v4vc";
		ads.adcolonyAppId_Amazon = "app-amazon";
		ads.adcolonyZone_Amazon = "zone-amazon";
		ads.adcolonyZoneV4VC_Amazon = "";
		ads.unityadsGameId = "1000001";
		ads.unityadsZoneV4VC = "rewardedVideo";
		// The chained assignment sets all six flags to true.
		ads.adsInMainMenu = ads.adsInGarage = ads.adsInPreview = ads.adsAtPause = ads.adsAtMissionEnd = ads.adsAtQuit = true;
		ads.delayBetweenAds = 30;
		ads.autoLoadNextScene = autoLoadNextScene;
		ads.levelName = "menu";
	}

	static void Menu()
	{
		Ads(false);
		GameObject main = MainObject();
		MainMenuController menu = main.AddComponent<MainMenuController>();
		// The label lists the words a player would see on the menu; optionsGUI starts hidden.
		menu.menuGUI = Ui("Menu", null, "Play  Garage  Free ride  Options  Rate  VK  FB  More games  Exit");
		menu.optionsGUI = Ui("Options", null, "Options  Back", false);
		menu.playLevel = "select";
		menu.freeRideLevel = "freeride";
		menu.garageLevel = "garage";
		menu.exitLevel = "exit";
		menu.bundleIdentifier = "com.example.cars";
		menu.vkLink = "https://vk.com/example.cars";
		menu.fbLink = "";
		main.AddComponent<AdsRunAtStart>().loc = Location.MainMenu;
	}

	static void Select()
	{
		GameObject main = MainObject();
		SelectLevelController select = main.AddComponent<SelectLevelController>();
		select.loadingLbl = Ui("Loading", null, "Loading...", false);
		select.selectLevelLbl = Ui("SelectLevel", null, "Select a mission");
		main.AddComponent<ExitByEscBtn>().levelName = "menu";
		// Mission 1 gets no opening level and is therefore unlocked; Mission 2 unlocks once level1
		// is won.
		Mission(1, -150, null);
		Mission(2, 150, "level1");
	}

	// A mission button; with an opening level, locked until that level is won.
	static void Mission(int number, float x, string openingLevelName)
	{
		GameObject button = Ui("Mission" + number, null, "Mission " + number);
		button.tag = "LevelButton";
		button.transform.localPosition = new Vector3(x, 0, 0);
		button.AddComponent<Button>();
		Level level = button.AddComponent<Level>();
		// A trace: Mission1 leads to "preview1", whose LevelLoader in turn names "level1".
		level.levelName = "preview" + number;
		// The lock follows from the opening level alone: a null name means unlocked.
		level.isLocked = openingLevelName != null;
		level.openingLevelName = openingLevelName;
		Ui("Lock", button);
	}

	static void Garage()
	{
		GameObject main = MainObject();
		GarageController garage = main.AddComponent<GarageController>();
		GarageGUIController gui = main.AddComponent<GarageGUIController>();
		main.AddComponent<PlayerMoney>().preface = "Coins: ";
		main.AddComponent<AdsRunAtStart>().loc = Location.Garage;
		// Car0 costs 0 and is unlocked, because Car sets carLocked only for a price above zero.
		// Car1 (500) and Car2 (3000) start locked.
		garage.cars = new[] { Car("Car0", 0), Car("Car1", 500), Car("Car2", 3000) };
		gui.selectBtn = Ui("SelectBtn", null, "Select");
		gui.selectLbl = Ui("SelectedLbl", null, "Selected");
		// Price is a child of PricePanel, so Program reaches it by the path PricePanel/Price.
		gui.priceLbl = Ui("Price", Ui("PricePanel", null), "");
		gui.buyBtn = Ui("BuyBtn", null, "Buy");
		gui.lockIcon = Ui("Lock", null);
		// The pairs read as button name, then method: Yes sends PlayerBuyCar to MAIN, where
		// GarageController and GarageGUIController both sit, and No has a null method, so it only
		// closes.
		gui.dialogBuying = Dialog("DialogBuying", "Buy this car?", "Yes", "PlayerBuyCar", "No", null);
		gui.dialogNoMoney = Dialog("DialogNoMoney", "Not enough coins", "OK", null);
		gui.dialogNoVideo = Dialog("DialogNoVideo", "No video to watch", "OK", null);
		gui.dialogFreeCoins = Dialog("DialogFreeCoins", "Watch a video for free coins?", "Watch", "OnBtnShowRewardedVideo", "Close", null);
		gui.moneyTxt = Ui("Money", null, "").GetComponent<Text>();
		// With useTouch set, Program's touch and pinch commands feed this camera through
		// Host.Touches.
		MouseOrbitImproved orbit = Go("Camera", null, typeof(Camera)).AddComponent<MouseOrbitImproved>();
		orbit.target = Go("Platform", null).transform;
		orbit.useTouch = true;
		orbit.pinchSpeed = 0.05f;
	}

	// A hidden dialog with its buttons, each named and followed by the method it calls on MAIN.
	static GameObject Dialog(string name, string text, params string[] buttons)
	{
		// The dialog starts hidden. Buttons must come in name/method pairs: with an odd count,
		// buttons[i + 1] is out of range. DialogNoMoney's ("OK", null) is one pair, a button that
		// only closes.
		GameObject dialog = Ui(name, null, text, false);
		for (int i = 0; i < buttons.Length; i += 2)
			Ui(buttons[i], dialog, buttons[i]).AddComponent<DialogButton>().method = buttons[i + 1];
		return dialog;
	}

	static GameObject Car(string name, int price)
	{
		CarLocked car = Go(name, null).AddComponent<CarLocked>();
		car.carLocked = price > 0;
		car.carPrice = price;
		return car.gameObject;
	}

	// A race level; the free ride's timer counts the time since the level loaded.
	static void RaceLevel(bool freeRide)
	{
		GameObject main = MainObject();
		GameController game = main.AddComponent<GameController>();
		GUIController gui = main.AddComponent<GUIController>();
		main.AddComponent<Timer>().testMode = freeRide;
		main.AddComponent<PlayerMoney>().preface = "Coins: ";
		CameraController cams = main.AddComponent<CameraController>();
		game.startPoint = Go("StartPoint", null).transform;
		game.startPoint.position = new Vector3(0, 0, -10);
		// The three cars share their names and order with the garage's. All three carry the Player
		// tag, which Program's enter command looks up.
		game.cars = new[] { PlayerCar("Car0"), PlayerCar("Car1"), PlayerCar("Car2") };
		// Only Track2 has withoutBrief set.
		game.track = new[] { RaceTrack(0, new Vector3(0, 0, 100), false), RaceTrack(1, new Vector3(180, 0, 0), false), RaceTrack(2, new Vector3(-100, 0, 0), true) };
		game.bridge = new[] { Go("Rock0", null), Go("Rock1", null) };
		Go("Water", null).AddComponent<WaterCollider>();

		GameObject traffic = Go("Traffic", null);
		// The position equals the first waypoint. On the first frame, splineMove finds a distance
		// of 0, snaps there and heads for the second point; 40 units at speed 10 then take 4
		// seconds per leg, back and forth.
		traffic.transform.position = new Vector3(200, 0, 0);
		splineMove move = traffic.AddComponent<splineMove>();
		move.waypoints = new[] { new Vector3(200, 0, 0), new Vector3(200, 0, 40) };
		move.speed = 10;
		traffic.AddComponent<TrafficMove>().maxRange = 50;
		Go("Body", traffic, typeof(MeshRenderer)).AddComponent<TrafficAuto>();
		Trees tree = Go("Tree", null).AddComponent<Trees>();
		tree.transform.position = new Vector3(20, 0, 20);
		// CameraController.SetCar points this arrow and each camera's CarArrow at the chosen car.
		cams.arrow = Go("Arrow", null).AddComponent<CarArrow>();
		cams.cameras = new[] { Follower("Camera0", 3), Follower("Camera1", 10) };
		// Only Camera0 stays active, matching CameraController's index, which starts at 0; the
		// first ChangeCam switches to Camera1 and the next one back to Camera0.
		cams.cameras[1].SetActive(false);
		Rotate coin = Go("Coin", null, typeof(MeshRenderer)).AddComponent<Rotate>();
		coin.direction = Vector3.up;
		coin.speed = 180;
		// Program's tap command sends OnMouseDown only to objects with a Collider, which is why
		// the billboard gets one.
		Go("Billboard", null, typeof(Collider)).AddComponent<Reklama>().url = "https://example.com/";

		gui.controlGUICommon = Ui("ControlsCommon", null, "Pause  Reset  Camera");
		gui.controlGUI1 = Ui("ControlsGSensor", null, "Tilt to steer", false);
		gui.controlGUI2 = Ui("ControlsArrows", null, "<  >  Gas  Brake", false);
		// The three control schemes start hidden; ControlsWheel has no label, only children.
		gui.controlGUI3 = Ui("ControlsWheel", null, null, false);
		DebugInfo debug = Ui("DebugText", gui.controlGUI3, "").AddComponent<DebugInfo>();
		debug.debugText = debug.GetComponent<Text>();
		// SteeringWheel implements the pointer handlers that Program's drag and release commands
		// call. Named skips inactive objects, so Wheel can be dragged only once ControlsWheel is
		// shown.
		debug.steeringWheelController = Ui("Wheel", gui.controlGUI3).AddComponent<SteeringWheel>();
		gui.selectControl = Ui("SelectControl", null, "Choose the controls  OK");
		ToggleControls toggles = gui.selectControl.AddComponent<ToggleControls>();
		toggles.toggleGSensor = Tick("ToggleGSensor", gui.selectControl);
		toggles.toggleArrows = Tick("ToggleArrows", gui.selectControl);
		toggles.toggleWheel = Tick("ToggleWheel", gui.selectControl);
		gui.pauseGUI = Ui("Pause", null, "Paused  Resume", false);
		// AdsRunAtStart sits on the pause panel itself, which starts inactive.
		gui.pauseGUI.AddComponent<AdsRunAtStart>().loc = Location.Pause;
		gui.gameOverGUI = Ui("GameOver", null, "Restart  Menu", false);
		gui.messagesGUI = Ui("Messages", null);
		gui.messages = Ui("Message", gui.messagesGUI, "", false);
		gui.hudGUI = Ui("Hud", null);
		gui.money = Ui("Money", gui.hudGUI, "");
		gui.hudRace = Ui("HudRace", gui.hudGUI);
		gui.hudRace.transform.localPosition = new Vector3(0, 60, 0);
		gui.hudRace.AddComponent<TranslatingPanel>().delayBeforeHide = 2;
		gui.timer = Ui("Timer", gui.hudRace, "");
		gui.cpCounter = Ui("CPCounter", gui.hudRace, "");
		gui.briefing = Ui("Brief", null, "Race brief  Start  Cancel", false);
		Ui("Image", gui.briefing).AddComponent<Image>();
		// Each message component is added to the object that Host.Prefab returns.
		gui.floatingMessages = Host.Prefab(Ui("FloatingMessage", null, ""));
		gui.floatingMessages.AddComponent<FloatingMessages>();
		gui.expandingMessages = Host.Prefab(Ui("ExpandingMessage", null, ""));
		gui.expandingMessages.AddComponent<ExpandingMessages>().color = new Color(1, 0.8f, 0);
	}

	static GameObject PlayerCar(string name)
	{
		GameObject car = Go(name, null, typeof(Rigidbody), typeof(Collider));
		car.tag = "Player";
		return car;
	}

	// A track: its start trigger, its check icon and its gates, hidden until the race starts.
	static Track RaceTrack(int number, Vector3 position, bool withoutBrief)
	{
		Track track = Go("Track" + number, null).AddComponent<Track>();
		track.transform.position = position;
		track.trackNum = number;
		// The sprite's name is what Program's State prints for an Image showing it.
		track.image = new Sprite { name = "track" + number };
		track.timeToWin = 30;
		track.rewardForCheckpoint = 10;
		track.rewardForWin = 100;
		track.withoutBrief = withoutBrief;
		// The ChooseRace gate is a child of the track itself, not of Checkpoints, at the track's
		// own local origin.
		track.startPoint = Gate("Start" + number, track.gameObject, CheckpointType.ChooseRace, 0);
		track.completedCheckIcon = Go("Check" + number, track.gameObject).AddComponent<SpriteRenderer>();
		track.completedCheckIcon.enabled = false;
		track.checkpoints = Go("Checkpoints" + number, track.gameObject).AddComponent<Checkpoints>().transform;
		// The gates run along local z: StartLine at 10, two checkpoints at 20 and 30, Finish at
		// 40. With the track unrotated, Track1 at (180, 0, 0) puts CP1_1 at (180, 0, 20), where
		// Program's enter command moves the car.
		Gate("StartLine" + number, track.checkpoints.gameObject, CheckpointType.StartLine, 10);
		Gate("CP" + number + "_1", track.checkpoints.gameObject, CheckpointType.Checkpoint, 20);
		Gate("CP" + number + "_2", track.checkpoints.gameObject, CheckpointType.Checkpoint, 30);
		Gate("Finish" + number, track.checkpoints.gameObject, CheckpointType.FinishLine, 40);
		return track;
	}

	static Transform Gate(string name, GameObject parent, CheckpointType type, float z)
	{
		// The MeshRenderer is what lets Program's State report each gate as on or off, along with
		// its colours.
		GameObject gate = Go(name, parent, typeof(MeshRenderer));
		gate.transform.localPosition = new Vector3(0, 0, z);
		gate.AddComponent<Checkpoint>().checkpointType = type;
		return gate.transform;
	}

	static GameObject Follower(string name, float height)
	{
		GameObject cam = Go(name, null, typeof(Camera));
		cam.AddComponent<CarArrow>().offsetY = height;
		return cam;
	}

	static GameObject Tick(string name, GameObject parent)
	{
		// The label drops the first six characters: "ToggleGSensor" gives "GSensor". A name
		// shorter than six characters throws.
		GameObject toggle = Ui(name, parent, name.Substring(6));
		toggle.AddComponent<Toggle>();
		return toggle;
	}
}

// A dialog's button as the scene wires it: it calls its method, if any, on MAIN and closes the dialog.
class DialogButton : MonoBehaviour
{
	/// <summary>
	/// A null method makes the button only close its dialog.
	/// </summary>
	public string method;

	public void Press()
	{
		// Program's Send refuses any method that a DialogButton carries, so such methods reach
		// MAIN only through this call.
		if (method != null)
			GameObject.FindGameObjectWithTag("MAIN").SendMessage(method);
		// The dialog is the button's parent, as Dialog builds it. It closes after the send, so the
		// method runs while the dialog is still active.
		transform.parent.gameObject.SetActive(false);
	}
}

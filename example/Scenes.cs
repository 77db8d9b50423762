// The example's scenes, built in code as the editor would have saved them: the objects the scripts
// use, with the names and tags they look up and their public fields wired.
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

public static class Scenes
{
	/// <summary>Build order: MainMenu (0), BusSelection, LevelSelection, Level1 ... Level10.</summary>
	public static void Register()
	{
		// Registration order sets the build indexes: MainMenu 0, BusSelection 1, LevelSelection 2,
		// then Level1 3 through Level10 12. That is why LoadLevel(0) opens MainMenu.
		Engine.Register("MainMenu", MainMenu);
		Engine.Register("BusSelection", BusSelection);
		Engine.Register("LevelSelection", LevelSelection);
		// All ten level names share one builder, so every level has the same objects.
		for (int i = 1; i <= 10; i++) Engine.Register("Level" + i, Level);
	}

	/// <summary>
	/// The tag is set, then the object is parented, then its active flag is set. With active false,
	/// the object and everything under it stay hidden from Show and from Engine.Live until a script
	/// activates it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// This makes a new object that holds one behaviour. With enabled false, the object stays
	/// active but the component is off, so Show skips a disabled Image.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool enabled = true) where T : Behaviour, new()
	{
		T c = Make(name, parent).AddComponent<T>();
		c.enabled = enabled;
		return c;
	}

	/// <summary>
	/// A root object on the ground plane (y 0). Its position is also its local position, because it
	/// has no parent.
	/// </summary>
	static Transform Marker(string name, float x, float z)
	{
		Transform t = Make(name).transform;
		t.position = new Vector3(x, 0, z);
		return t;
	}

	/// <summary>
	/// Every scene gets an Ads object and a camera tagged MainCamera with an enabled Camera, which
	/// is what Camera.main looks for.
	/// </summary>
	static GameObject MainCamera()
	{
		Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();
		GameObject camera = Make("MainCamera", null, "MainCamera");
		camera.AddComponent<Camera>();
		return camera;
	}

	static void MainMenu()
	{
		FLYING flying = MainCamera().AddComponent<FLYING>();
		// Homepos and currentpos start out as the same marker.
		flying.Homepos = flying.currentpos = Marker("HomePos", 0, -10);
		flying.mainscene = Marker("MainScenePos", 10, 0);
		flying.secondposition = Marker("SecondPos", 20, 0);
		flying.thirdPos = Marker("ThirdPos", 30, 0);
		Make("GameConstant").AddComponent<GameConstant>();
		// Playing the sound at build time makes Show report it as playing from the first frame.
		Make("MMSound").AddComponent<AudioSource>().Play();
		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		menu.totalcash = Add<Text>("Cash");
		menu.rateDialogue = Make("RateDialog");
		menu.exitDialogue = Make("ExitDialog");
		Make("setting");
		Make("Back");
		Add<Text>("Totalcash");
		SettingButtonHandler settings = Make("Settings").AddComponent<SettingButtonHandler>();
		settings.SettingMenu = Make("SettingMenu");
		// Graphics, Matrics and On are children of SettingMenu, so they are shown under it and go
		// hidden whenever it does.
		settings.Graphics = Add<Image>("Graphics", settings.SettingMenu);
		settings.Matrics = Add<Image>("Matrics", settings.SettingMenu);
		Add<Image>("On", settings.SettingMenu);
	}

	static void BusSelection()
	{
		FlyCam fly = MainCamera().AddComponent<FlyCam>();
		fly.startMarker = Marker("Stop1", 0, 0);
		fly.endMarker1 = Marker("Stop2", 10, 0);
		fly.endMarker2 = Marker("Stop3", 20, 0);
		fly.endMarker3 = Marker("Stop4", 30, 0);
		fly.speed = 0.1f;
		fly.changeYvalue1 = 2;
		fly.changeYvalue2 = 3;
		BusSelectionScriptNew shop = Make("BusSelection").AddComponent<BusSelectionScriptNew>();
		shop.cashText = Add<Text>("Cash");
		// Buy, locked and both dialogs start inactive, so Show lists none of them until a script
		// activates them.
		shop.BuyButton = Make("Buy", null, "Untagged", false);
		shop.Locked = Make("locked", null, "Untagged", false);
		shop.busPrices = new[] { 1000, 2000, 3000, 4000, 5000 };
		shop.BusPriceText = Add<Text>("BusPrice");
		shop.BuyDialog = Make("BuyDialog", null, "Untagged", false);
		shop.NotEnoughCashDialog = Make("NotEnoughCashDialog", null, "Untagged", false);
		shop.leftButton = Make("Left");
		shop.rightButton = Make("Right");
		shop.VideoButton = Make("VideoButton");
		shop.Bus5 = Make("Bus5");
		shop.Bus6 = Make("Bus6");
		shop.Bus7 = Make("Bus7");
		shop.Bus8 = Make("Bus8");
		shop.unlockAll = Make("Unlock");
	}

	static void LevelSelection()
	{
		MoveCamera move = MainCamera().AddComponent<MoveCamera>();
		move.startMarker = Marker("Stop1", 0, 0);
		move.endMarker1 = Marker("Stop2", 10, 0);
		move.endMarker2 = Marker("Stop3", 20, 0);
		move.endMarker3 = Marker("Stop4", 30, 0);
		move.endMarker4 = Marker("Stop5", 40, 0);
		move.endMarker5 = Marker("Stop6", 50, 0);
		move.speed = 0.1f;
		LevelSelectionScript levels = Make("LevelSelection").AddComponent<LevelSelectionScript>();
		// locks[0] through locks[9] are Lock1 through Lock10.
		levels.locks = Enumerable.Range(1, 10).Select(i => Make("Lock" + i)).ToArray();
		levels.Pleasewait = Make("Pleasewait");
		// The object is active but its Image is disabled, so Show prints the name "Loading" and
		// nothing after it.
		Add<Image>("Loading", null, false);
	}

	static void Level()
	{
		GameObject cameraObject = MainCamera();
		Camera camera = cameraObject.GetComponent<Camera>();
		cameraObject.AddComponent<EVP.VehicleCameraController>();
		// SmoothFollow and BikeCamera start disabled, so only VehicleCameraController runs on the
		// camera.
		cameraObject.AddComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
		cameraObject.AddComponent<BikeCamera>().enabled = false;

		GamePlayScript play = Make("GamePlay").AddComponent<GamePlayScript>();
		play.gameObject.AddComponent<MyInputHandlerScript>();
		play.gameObject.AddComponent<changeDirection>();
		play.totalTime = 120;
		play.timetext = Add<Text>("TimeText");
		play.rewardtext = Add<Text>("RewardText");
		play.rewardbtn = Make("RewardButton");
		// The pause, nitro and brake buttons start inactive.
		play.GameButtons = new[] { Make("PauseButton", null, "Untagged", false), Make("NitroButton", null, "Untagged", false), Make("BrakeButton", null, "Untagged", false) };
		play.waitImg = Make("WaitImage", null, "Untagged", false);
		// This must be set before the Vehicle calls below, because each of them copies
		// play.AccelerometerDialogue into its MoveCarScript.
		play.AccelerometerDialogue = Make("AccelerometerDialog");
		play.PlaneButton = Make("PlaneButton");
		Add<Image>("FailImage", null, false);
		Add<Image>("CompleteImage", null, false);
		Make("LevelCompleteSound").AddComponent<AudioSource>();
		Make("gp").AddComponent<AudioSource>().Play();
		Make("ObjectiveDialog").AddComponent<ObjectiveDialogScript>();
		play.GameCompleteDialog = Make("GameCompleteDialog", null, "Untagged", false);
		play.GameCompleteDialog.AddComponent<GameCompleteScript>();
		play.GameFailDialogue = Make("GameFailDialog", null, "Untagged", false);
		play.GameFailDialogue.AddComponent<GameFailScript>();
		PauseMenuScript pause = Make("PauseDialog", null, "Untagged", false).AddComponent<PauseMenuScript>();
		play.PauseDialogue = pause.gameObject;
		// ButtonsTick is active, but it stays hidden because its parent PauseDialog starts
		// inactive.
		pause.buttonschecked = Make("ButtonsTick", play.PauseDialogue);
		pause.Tiltchecked = Make("TiltTick", play.PauseDialogue, "Untagged", false);
		pause.steeringchecked = Make("SteeringTick", play.PauseDialogue, "Untagged", false);
		pause.LeftButton = Make("LeftButton");
		pause.RightButton = Make("RightButton");
		pause.BtnControl = Make("ButtonControls");
		pause.tiltControl = Make("TiltControls", null, "Untagged", false);
		pause.steering = Make("SteeringWheel", null, "Untagged", false);
		// Controls and icons line up by index as car, plane, bike, and only the car's entries
		// start active.
		GameObject[] controls = { play.carControls = Make("CarControls"), play.PlaneControls = Make("PlaneControls", null, "Untagged", false), Make("BikeControls", null, "Untagged", false) };
		Image[] icons = { Add<Image>("CarIcon"), Add<Image>("PlaneIcon", null, false), Add<Image>("BikeIcon", null, false) };

		// Vehicle1 is the only vehicle built active, with its MoveCarScript enabled.
		GameObject player = play.Car = Vehicle("Vehicle1", play, camera, true);
		Timer(player, 100);
		VehicleNitro nitro = player.AddComponent<VehicleNitro>();
		nitro.MainCamera = camera;
		nitro.startLook = 60;
		nitro.EndLook = 80;
		GameObject driver = Make("Driver", player, "MainPlayer");
		Make("Splash", driver);
		GameObject wheels = Make("Wheels", driver);
		// Wheel1 to Wheel4 are children of Wheels in this order and carry disabled Animators.
		for (int i = 1; i <= 4; i++) Add<Animator>("Wheel" + i, wheels, false);
		Make("Nitroburner1", player);
		Make("Nitroburner2", player);
		GameObject backLights = Make("BackLights", player);
		Make("BackLightLeft", backLights, "Untagged", false);
		Make("BackLightRight", backLights, "Untagged", false);
		VehicleManagerScript buses = Make("Buses", player).AddComponent<VehicleManagerScript>();
		// Bus1 to Bus6 are children of Buses, and also of the player.
		buses.car = Enumerable.Range(1, 6).Select(i => Make("Bus" + i, buses.gameObject)).ToArray();

		// These three start inactive with their MoveCarScript disabled.
		GameObject car = Vehicle("Car", play, camera, false), plane = Vehicle("Plane", play, camera, false), bike = Vehicle("Bike", play, camera, false);
		Make("Smoke", plane, "Untagged", false);
		plane.GetComponent<Rigidbody>().isKinematic = true;
		// Every swap script gets the same three vehicles, camera, control sets and icons.
		ReplaceVehicleControlsScript Swap(GameObject g)
		{
			ReplaceVehicleControlsScript swap = g.AddComponent<ReplaceVehicleControlsScript>();
			swap.Car = car;
			swap.Plan = plane;
			swap.Bike = bike;
			swap.MainCamera = camera;
			swap.Controls = controls;
			swap.Player = icons;
			return swap;
		}
		foreach (string kind in new[] { "Car", "Plane", "Bike" })
			Swap(Make(kind + "Pickup", Make(kind + "Stand", Make(kind + "Zone")), kind)).gameObject.AddComponent<makeMapObject>();
		// CameraZone, tagged Camera, holds the swap script. Its child ZoneCamera has a Camera and
		// starts inactive.
		Make("ZoneCamera", Swap(Make("CameraZone", null, "Camera")).gameObject, "Untagged", false).AddComponent<Camera>();
		Swap(Make("Ground", null, "Ground"));
		Swap(Make("Item", null, "Item"));

		GameObject[] bikes = new GameObject[4];
		// Times map by index: bike1 gets 70, bike2 75, bike3 80 and bike4 105.
		float[] bikeTimes = { 70, 75, 80, 105 };
		for (int i = 0; i < 4; i++)
		{
			bikes[i] = Make("bike" + (i + 1), null, "Enemy");
			Make("Splash", bikes[i]);
			// StartMove gives each bike a tween. Without one, the splineMove stub's Pause and
			// Resume change nothing.
			bikes[i].AddComponent<splineMove>().StartMove();
			Timer(bikes[i], bikeTimes[i]).cartimer = Add<Image>("bike" + (i + 1) + "Timer");
		}
		// FinalPosition and Water share the same array, so a destroyed bike reads as missing in
		// both.
		Make("FinalPosition").AddComponent<FinalPositionScript>().EnemyBikes = bikes;
		Make("Water").AddComponent<StreamParticleOnScript>().EnemyBikes = bikes;
		Make("TimeBonus", null, "TimeBonus");
		Make("NitroPad", null, "Nitro");
		Make("Fail", null, "Fail");
		GameObject checkPoints = Make("CheckPointParent");
		// Only CheckPoint1 starts active (i == 1); CheckPoint2 and CheckPoint3 start inactive.
		for (int i = 1; i <= 3; i++) Make("CheckPoint" + i, checkPoints, "Untagged", i == 1).AddComponent<CheckPoints>();
		Make("Finish").AddComponent<StuntFinalPosition>();

		OpenBarrier barrier = Make("Barrier").AddComponent<OpenBarrier>();
		barrier.phatak1 = Add<Animator>("Gate1", null, false);
		barrier.phatak2 = Add<Animator>("Gate2", null, false);
		barrier.trainSound = Make("Train").AddComponent<AudioSource>();
		barrier.trainSound.Play();
		LightsHandler lights = Make("Lights").AddComponent<LightsHandler>();
		lights.leftLight = Make("LeftLight", null, "Untagged", false);
		lights.rightLight = Make("RightLight", null, "Untagged", false);
		GameObject lamp = Make("Lamp");
		lamp.AddComponent<Rigidbody>().isKinematic = true;
		lamp.AddComponent<fallLampScript>();
		GameObject road = Make("Road");
		// MeshRenderer brings one material, and Show prints that material's texture offset for
		// Road.
		road.AddComponent<MeshRenderer>();
		road.AddComponent<offsetscript>();
		// GetChild(0) and GetChild(1) are Wheel1 and Wheel2, the first two wheels made in the loop
		// above.
		Make("WheelCopy1").AddComponent<RotateWheel>().wheel = wheels.transform.GetChild(0);
		Make("WheelCopy2").AddComponent<WheelRotation>().wheel = wheels.transform.GetChild(1);

		GameObject waypointCamera = Make("WaypointCamera");
		// No StartMove here, so this splineMove's tween stays null.
		waypointCamera.AddComponent<splineMove>();
		waypointCamera.AddComponent<CameraInputDemo>();
		GameObject walker = Make("Walker");
		walker.AddComponent<NavMeshAgent>();
		// The agent is added first so that ChangeSpeed can hand 1.5 on to it. In the reverse
		// order, the agent would keep its default 3.5.
		walker.AddComponent<navMove>().ChangeSpeed(1.5f);
		walker.AddComponent<MessageReceiver>();
		// WalkTarget sits at (8, 0, 6).
		Marker("WalkTarget", 8, 6);
		Make("Beacon", null, "Untagged", false);
		PlaceTargetWithMouse placer = Make("Placer").AddComponent<PlaceTargetWithMouse>();
		placer.target = Marker("MouseTarget", 3, 4).gameObject;
	}

	/// <summary>A drivable vehicle: tagged Player, with a box collider, a rigidbody and MoveCarScript.</summary>
	static GameObject Vehicle(string name, GamePlayScript play, Camera camera, bool active)
	{
		// The active flag drives both the object and MoveCarScript.enabled below, so an inactive
		// vehicle also has its driving script switched off.
		GameObject v = Make(name, null, "Player", active);
		v.AddComponent<BoxCollider>();
		v.AddComponent<Rigidbody>();
		MoveCarScript move = v.AddComponent<MoveCarScript>();
		move.MainCamera = camera;
		move.gameplayscript = play;
		move.AccelerometerDialogue = play.AccelerometerDialogue;
		move.smoothSpeedFactor = 3;
		move.enabled = active;
		v.AddComponent<FailOnHitScript>();
		return v;
	}

	/// <summary>
	/// This adds a timeText child with a TextMesh and a CarTimerScript holding the given seconds.
	/// It returns the timer so the caller can wire more fields, as the bike loop does with
	/// cartimer.
	/// </summary>
	static CarTimerScript Timer(GameObject vehicle, float seconds)
	{
		Make("timeText", vehicle).AddComponent<TextMesh>();
		CarTimerScript timer = vehicle.AddComponent<CarTimerScript>();
		timer.TotalTime = seconds;
		timer.timeadded = 10;
		timer.Total = 4;
		return timer;
	}
}

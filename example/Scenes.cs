// Builds the game's scenes as their scene files would: the objects, their components and the
// scripts' fields. Objects that a script turns on start off.
using System.Linq;
using SWS;
using TorlaRa;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Program hands Load to Engine as its loader, so each scene is built right after Engine clears the
/// last one. Every new object joins Engine.objects in the order it is made, and the frame loop
/// walks that list, so the order of Make and AddComponent calls here sets the order of Awake, Start
/// and Update.
/// </summary>
public static class Scenes
{
	/// <summary>The build's scene list: Main_Menu, then Level1 to Level12.</summary>
	public static readonly string[] Build = new[] { "Main_Menu" }.Concat(Enumerable.Range(1, 12).Select(n => "Level" + n)).ToArray();

	public static void Load(string name)
	{
		// Any other name builds the same level, Level1 to Level12 alike. Before calling the
		// loader, Engine has already set Application.loadedLevel to the name's index in Build,
		// from 1 to 12.
		if (name == "Main_Menu") MainMenu();
		else Level();
	}

	static GameObject Make(string name, bool active = true, GameObject parent = null)
	{
		var made = new GameObject(name);
		made.transform.parent = parent?.transform;
		// Objects start active, so only passing false changes anything and raises onActiveChanged,
		// which Program keeps quiet while building.
		made.SetActive(active);
		return made;
	}

	/// <summary>Gives each named field of the script an object of the same name.</summary>
	static void Set(object script, bool active, params string[] fields)
	{
		// GetField finds only public instance fields, so a name the script does not declare gives
		// null and SetValue throws. The made objects have no parent, so once an object is on,
		// GameObject.Find reaches it by the field's name.
		foreach (var field in fields) script.GetType().GetField(field).SetValue(script, Make(field, active));
	}

	static GameObject LoadingScreen()
	{
		var screen = Make("LoadingScreen", false);
		// The five children start off as well, so turning on the screen alone does not make them
		// live.
		for (int i = 1; i <= 5; i++) Make("Loading" + i, false, screen);
		return screen;
	}

	static GameObject Zone(string name, string tag, float x, float z)
	{
		var zone = Make(name);
		zone.tag = tag;
		// The zone is a trigger, so Engine.Enter with the truck sends OnTriggerEnter and keeps the
		// pair for OnTriggerStay each frame until Exit.
		zone.AddComponent<Collider>().isTrigger = true;
		zone.transform.position = new Vector3(x, 0, z);
		return zone;
	}

	static T Mover<T>(string name, params Vector3[] path) where T : MonoBehaviour, new()
	{
		var mover = Make(name);
		// splineMove is added before T, so its Start runs first in a frame. Its onStart stays
		// false unless the caller sets it.
		mover.AddComponent<splineMove>().waypoints = path;
		return mover.AddComponent<T>();
	}

	static void MainMenu()
	{
		var menu = Make("Menus").AddComponent<Menus_Script_Handler>();
		Set(menu, true, "PlayButton", "arrows", "inAppSheet", "RemoveAdsButton", "main_menu_screen", "unlockAllButton", "app_invite", "restore");
		Set(menu, false, "panel", "level_selection");
		menu.panel.AddComponent<Animator>();
		menu.arrows.AddComponent<Image>();
		menu.arrow_down = new Sprite { name = "arrow_down" };
		menu.arrow_up = new Sprite { name = "arrow_up" };
		menu.loadingScreenObject = LoadingScreen();
		menu.level = Enumerable.Range(1, 12).Select(n =>
		{
			// The buttons are children of level_selection, which starts off, so none is live until
			// it is turned on. Each starts half clear and not interactable.
			var button = Make("Level" + n + "Button", true, menu.level_selection);
			button.AddComponent<Image>().color = new Color(1, 1, 1, 0.5f);
			button.AddComponent<Button>().interactable = false;
			return button;
		}).ToArray();
		menu.aiap = Make("Store").AddComponent<AndroidInAppPurchases>();
		menu.aiap.SKUs = new[] { "remove_ads", "unlock_all_levels" };
	}

	static void Level()
	{
		var gameplay = Make("Gameplay");
		var game = gameplay.AddComponent<Gameplay_Script_Handler>();
		Set(game, true, "main_camera", "GP_sound", "start_engine_btn", "panal_start_btn", "GameCanvas");
		Set(game, false, "objective_dailoug", "gp_1", "gp_2", "gp_3", "second_camera", "pause_dailoug", "level_fail", "level_complete", "rate_us_dialoug", "CutScene_1", "CutScene_2", "CutScene_3", "CutScene_4");
		// ObjectiveText sits two levels under objective_dailoug, so it is live only while that
		// dialog is on.
		Make("ObjectiveText", true, Make("ObjectivePanel", true, game.objective_dailoug)).AddComponent<Text>();
		game.loadingScreenObject = LoadingScreen();
		game.audio = new[] { game.main_camera.AddComponent<AudioListener>() };
		foreach (var sound in new[] { "Button Sound", "Level Fail Sound", "Level Complete Sound" }) Make(sound).AddComponent<AudioSource>();

		var truck = Make("Truck");
		truck.tag = "Truck";
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<Collider>();
		var body = Make("TruckBody", true, truck);
		var wheel = Make("truck_wheel", true, truck);
		var wheelTurn = wheel.AddComponent<RotationHelper>();
		wheelTurn.rotation = 360;
		wheelTurn.duration = 1;
		var bin = Zone("Bin", "Bin", 0, 30);
		Zone("DumpingSite", "ReverseParking", 30, 30);
		Zone("FailZone", "GameFail", -30, 0);
		var guideCube = Zone("ReverseParkingCube", "ReverseParkingImages", 30, 20);

		// All four level scripts sit on the truck, so each trigger or collision message that
		// Engine sends the truck reaches every one of them.
		var collect = truck.AddComponent<LevelComplete>();
		Set(collect, true, "BinRedPointer", "rings");
		Set(collect, false, "BinBtn", "TruckAnim", "level_complete_anim", "GarbageDropRedPointer");
		collect.Truck = body;
		collect.Bin = bin;
		collect.truck_wheel = wheel;
		collect.Gameplay = gameplay;
		collect.Garbage_Truck = truck;
		var drop = truck.AddComponent<LevelComplete_garbageContainer>();
		Set(drop, false, "DropBtn", "GarbageDrop_Truck_animation");
		drop.Truck = body;
		drop.Truck_real = truck;
		drop.truck_wheel = wheel;
		drop.level_complete_anim = collect.level_complete_anim;
		drop.Gameplay = gameplay;
		truck.AddComponent<LevelFailScript>().GameScript = gameplay;
		var guide = truck.AddComponent<ReverseParkingImages>();
		Set(guide, false, "Image1", "Image2", "Image3", "Image4", "Image5");
		guide.Garbage_Truck = truck;
		guide.ReverseParkingCube = guideCube;

		// The two legs are 30 units each, 60 in all; at splineMove's default speed of 5 the drive
		// takes 12 seconds, starting in the car's first Start.
		var car = Mover<TrafficDetection>("AICar", new Vector3(-10, 0, 10), new Vector3(-10, 0, 40), new Vector3(20, 0, 40));
		car.gameObject.tag = "AICars";
		car.GetComponent<splineMove>().onStart = true;
		car.gameObject.AddComponent<Collider>().isTrigger = true;
		car.gameObject.AddComponent<PathIndicator>();
		Make("PathArrows", true, car.gameObject).AddComponent<ParticleSystem>();

		Make("Arrow").AddComponent<Simple_Arrow_LookAt>().target = bin.transform;
		game.second_camera.transform.position = new Vector3(0, 5, -10);
		game.second_camera.AddComponent<RotateCamera>().target = truck.transform;

		var barrier = Make("Barrier");
		barrier.transform.position = new Vector3(10, 0, 0);
		barrier.AddComponent<Collider>();
		var trigger = barrier.AddComponent<EventCollisionTrigger>();
		trigger.myEvent = new UnityEvent();
		// The barrier's collider is not a trigger, so Engine.Enter with the truck sends
		// OnCollisionEnter rather than trigger messages.
		trigger.myEvent.AddListener(() => trigger.ApplyForce(20));
		var barrel = Make("Barrel");
		barrel.transform.position = new Vector3(12, 0, 0);
		barrel.AddComponent<Collider>();
		barrel.AddComponent<Rigidbody>();
		var walker = Make("NavWalker");
		walker.transform.position = new Vector3(10, 0, 3);
		walker.AddComponent<Collider>().isTrigger = true;
		walker.AddComponent<Rigidbody>();
		walker.AddComponent<NavMeshAgent>();
		walker.AddComponent<navMove>();

		// Both demo movers keep onStart false, so they stay at the origin until something calls
		// StartMove.
		Mover<CameraInputDemo>("DemoCamera", new Vector3(0, 10, -10), new Vector3(0, 10, 10));
		Mover<PathInputDemo>("DemoWalker", new Vector3(-5, 0, -5), new Vector3(5, 0, -5)).gameObject.AddComponent<Animator>();
	}
}

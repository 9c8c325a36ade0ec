using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each scene's objects in code, as its scene file would hold them: plain objects named after
/// the fields they fill, boxes for colliders, templates kept out of the scene. Also keeps the buttons
/// that the loaded scene's taps reach.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Handler name to the behaviour that answers it and the sprite that is its button, if any: a
	/// hidden sprite takes no taps. Next and Previous hold their sprites inside, so they always do.
	/// </summary>
	public static readonly Dictionary<string, (Func<MonoBehaviour> target, UISprite sprite)> buttons = new Dictionary<string, (Func<MonoBehaviour>, UISprite)>();
	/// <summary>
	/// The scene's main camera, from which the screen looks ahead.
	/// </summary>
	public static Transform eye;
	/// <summary>
	/// Fields that the scripts fill themselves while running, so the scene leaves them empty.
	/// </summary>
	static readonly string[] filledByScripts = { "selectedcar", "selectedcarobject", "ads", "next", "previous", "hornblow", "sourceCamera" };
	static readonly List<GameObject> made = new List<GameObject>();
	static readonly List<GameObject> templates = new List<GameObject>();

	/// <summary>
	/// Puts the builders into the engine's scene table: 5 splash, 0 menu, 1 loading, 2 to 4 tracks.
	/// </summary>
	public static void Register()
	{
		Engine.scenes[5] = () => Begin(() => Make("Loading2").AddComponent<Loading2>());
		Engine.scenes[0] = () => Begin(Menu);
		Engine.scenes[1] = () => Begin(() => Make("LoadingScript").AddComponent<LoadingScript>());
		for (int level = 2; level <= 4; level++)
		{
			Engine.scenes[level] = () => Begin(Track);
		}
	}

	static void Begin(Action build)
	{
		made.Clear();
		buttons.Clear();
		templates.Clear();
		build();
		foreach (var template in templates)
		{
			Engine.KeepAsTemplate(template);
		}
	}

	static void Menu()
	{
		var menu = Make("MainMenu").AddComponent<MainMenu>();
		Panel("mainPanel", null, true);
		var cars = Panel("carSelectionPanel", null, false);
		Panel("envSelectionPanel", null, false);
		Panel("quitgamePanel", null, false);
		foreach (var name in new[] { "carNameLabel", "nextSprite", "previousSprite", "speedSprite", "accelerationSprite", "handlingSprite", "brakesSprite", "unlockLabel", "lockedLabel", "unlockPrice", "errorLabel" })
		{
			Make(name, cars);
		}
		MainCamera(new Vector3(0, 2, -6));
		for (int i = 1; i <= 5; i++)
		{
			Make("point" + i).transform.position = new Vector3(i * 10, 2, -6);
			var car = Make("showroomCar" + i);
			car.transform.position = new Vector3(i * 10, 0, 0);
			car.AddComponent<CarMovementMainMenu>();
		}
		Wire(menu, null);
		menu.lockedLabel.text = "LOCKED";
		menu.errorLabel.text = "NOT ENOUGH POINTS";
		menu.errorLabel.enabled = false;
		menu.nextSprite.spriteName = "B_Next";
		menu.previousSprite.spriteName = "B_Previous";
		Buttons(menu);
	}

	static void Track()
	{
		var general = Make("General").AddComponent<General>();
		var controls = Panel("controlspanel", null, true);
		Panel("playGamepanel", null, true);
		Panel("continuegamepanel", null, false);
		foreach (var name in new[] { "healthSprite", "speedLabel", "distanceCoveredLabel", "levelpointsLabel", "remainigLabel", "nextunlockLabel", "closeCallLabel", "cameraButton", "interiorButton" })
		{
			Make(name, controls);
		}
		foreach (var name in new[] { "pausepanel", "gameoverpanel", "quitgamepanel" })
		{
			Make(name).AddComponent<UIPanel>().gameObject.SetActive(false);
		}
		foreach (var name in new[] { "distancelabel", "pointslabel", "noOfCloseCalls", "closeCallsBonus" })
		{
			Make(name, made.Find(g => g.name == "gameoverpanel").transform);
		}
		MainCamera(new Vector3(0, 3, -17));

		var road = Template("road", null);
		Box(Make("CenterCollider", road.transform, "CenterCollider"), new Vector3(0, 0, 250), new Vector3(40, 20, 1), true);
		Box(Make("EndCollider", road.transform, "EndCollider"), new Vector3(0, 0, 500), new Vector3(40, 20, 1), true);
		var first = (GameObject)Object.Instantiate(road, new Vector3(0, 0, 0), Quaternion.identity);
		for (int i = 1; i <= 5; i++)
		{
			Car(i, road, first);
			MakeCamera("VRcam" + i, null).gameObject.SetActive(false);
			Make("vs" + i).AddComponent<CallAdManager>();
		}
		Make("horn", null, "Horn").AddComponent<AudioSource>();

		var spawning = Make("TrafficSpawning").AddComponent<TrafficSpawning>();
		spawning.xarray = new[] { -5.5f, -2f, 2f };
		spawning.trafficCarsArray = Enumerable.Range(0, 6).Select(Traffic).ToArray();
		var truck = Template("truck", "TrafficCars");
		Box(truck, new Vector3(0, 0, 0), new Vector3(2, 2, 8), false);
		Make("chasis", truck.transform).AddComponent<Animation>();
		Wire(truck.AddComponent<TrafficCarsMovement1>(), truck.transform);
		spawning.trucks = new[] { truck };
		spawning.healthcoin = Template("healthCoin", "HealthCoin");
		Box(spawning.healthcoin, new Vector3(0, 0, 0), new Vector3(1, 1, 1), true);
		spawning.healthcoin.AddComponent<HealthPicked>();
		spawning.healthcoin.AddComponent<HealthPickupRotation>();

		var closeCall = Make("CloseCakk");
		Box(closeCall, new Vector3(0, 0, 0), new Vector3(4, 2, 6), true);
		var destroyer = Make("Destroyer");
		Box(destroyer, new Vector3(0, 0, 0), new Vector3(40, 4, 2), false);
		var destroyer2 = Make("Destroyer2");
		destroyer2.transform.position = new Vector3(0, 0, -20);
		Box(destroyer2, new Vector3(0, 0, 0), new Vector3(40, 4, 4), false);
		destroyer2.AddComponent<Destroyer2>();
		var viewport = MakeCamera("viewportCamera", null);
		Make("topLeft").transform.position = new Vector3(-6, 6, 0);
		Make("bottomRight").transform.position = new Vector3(-2, 2, 0);
		foreach (var script in new MonoBehaviour[] { spawning, general, eye.gameObject.AddComponent<MainCameraScript>(), closeCall.AddComponent<CloseCakk>(), destroyer.AddComponent<Destroyer>(), viewport.gameObject.AddComponent<UIViewport>() })
		{
			Wire(script, null);
		}
		general.remainigLabel.text = "REMAINING";
		general.closeCallLabel.text = "CLOSE CALL";
		general.cameraButton.spriteName = "B_Camera";
		general.interiorButton.spriteName = "B_Interior";
		var rise = general.closeCallLabel.gameObject.AddComponent<TweenPosition>();
		rise.onFinished = general.OnCloseCallTweenFinished;

		Buttons(general, "MyFunction", "OnCloseCallTweenFinished");
		buttons["ChangeCamera"] = (() => general, general.interiorButton);
		buttons["CameraChange"] = (() => general, general.cameraButton);
		foreach (var pedal in new[] { "OnRacePress", "OnRaceRelease", "OnBrakePress", "OnBrakeRelease" })
		{
			buttons[pedal] = (() => general.selectedcar.GetComponent<PlayerControls>(), null);
		}
	}

	/// <summary>
	/// Player car i, off until General turns it on, with its sounds, parts, cameras and road spawner.
	/// </summary>
	static void Car(int i, GameObject road, GameObject first)
	{
		var car = Make("car" + i, null, "Player");
		Box(car, new Vector3(0, 0, 0), new Vector3(2, 1, 4), false);
		Make("chasis", car.transform).AddComponent<Animation>();
		foreach (var name in new[] { "chasisCamera", "interiorCamera" })
		{
			MakeCamera(name, car.transform).gameObject.SetActive(false);
		}
		var controls = car.AddComponent<PlayerControls>();
		controls.minspeed = 0.3f;
		controls.maxspeed = 1.2f + 0.2f * i;
		var parts = car.AddComponent<PlayerCar>();
		Wire(controls, car.transform);
		Wire(parts, car.transform);
		controls.leftSkidMark.AddComponent<TrailRenderer>().enabled = false;
		controls.rightSkidMark.AddComponent<TrailRenderer>().enabled = false;
		controls.brakeLights.SetActive(false);
		parts.interior.SetActive(false);
		var spawning = car.AddComponent<EnvoirnmentSpawning>();
		spawning.envoirnment = road;
		spawning.current = first;
		car.SetActive(false);
	}

	/// <summary>
	/// Traffic template i: cars 0 to 3 tagged TrafficCars and 4 and 5 SpecialTraffic, each with a
	/// forward trigger ahead and a horn trigger beside it, at speeds from 6 to 11.
	/// </summary>
	static GameObject Traffic(int i)
	{
		var car = Template("traffic" + i, i < 4 ? "TrafficCars" : "SpecialTraffic");
		Box(car, new Vector3(0, 0, 0), new Vector3(2, 1, 4), false);
		Make("chasis", car.transform).AddComponent<Animation>();
		var movement = car.AddComponent<TrafficCarsMovement>();
		movement.speed = 6 + i;
		Wire(movement, car.transform);
		var ahead = Make("forwardCollider", car.transform);
		Box(ahead, new Vector3(0, 0, 5), new Vector3(1, 1, 6), true);
		ahead.AddComponent<ForwardColliderScript>().mainCarObject = car;
		var horn = Make("hornCollider", car.transform);
		Box(horn, new Vector3(0, 0, 0), new Vector3(4, 1, 6), true);
		horn.AddComponent<HornBlow>();
		return car;
	}

	/// <summary>
	/// Fills each empty public field that holds an object or a component with the object of the
	/// field's name under scope (made there when missing), adding the component when it lacks one.
	/// </summary>
	static void Wire(MonoBehaviour script, Transform scope)
	{
		foreach (var field in script.GetType().GetFields().Where(f => f.GetValue(script) == null && !filledByScripts.Contains(f.Name)))
		{
			if (field.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(field.FieldType))
			{
				continue;
			}
			var found = made.FirstOrDefault(g => g.name == field.Name && Under(g.transform, scope)) ?? Make(field.Name, scope);
			field.SetValue(script, field.FieldType == typeof(GameObject) ? found : found.GetComponent(field.FieldType) ?? found.AddComponent(field.FieldType));
		}
	}

	static bool Under(Transform t, Transform scope)
	{
		return scope == null ? !templates.Contains(t.root.gameObject) : t == scope || (t.parent != null && Under(t.parent, scope));
	}

	/// <summary>
	/// Each public handler of the script that takes nothing, but the ones named, becomes a button.
	/// </summary>
	static void Buttons(MonoBehaviour script, params string[] notButtons)
	{
		foreach (var method in script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (method.GetParameters().Length == 0 && !notButtons.Contains(method.Name))
			{
				buttons[method.Name] = (() => script, null);
			}
		}
	}

	static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		made.Add(g);
		return g;
	}

	static GameObject Template(string name, string tag)
	{
		var template = Make(name, null, tag ?? "Untagged");
		templates.Add(template);
		return template;
	}

	static Camera MakeCamera(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<Camera>();
	}

	static void MainCamera(Vector3 position)
	{
		eye = MakeCamera("mainCamera", null).transform;
		eye.gameObject.tag = "MainCamera";
		eye.position = position;
	}

	/// <summary>
	/// A UI panel that its alpha tween shows (forward) and hides (reverse).
	/// </summary>
	static Transform Panel(string name, Transform parent, bool shown)
	{
		var panel = Make(name, parent);
		panel.AddComponent<UIPanel>().alpha = shown ? 1f : 0f;
		panel.AddComponent<TweenAlpha>().tweenFactor = shown ? 1f : 0f;
		return panel.transform;
	}

	static void Box(GameObject owner, Vector3 center, Vector3 size, bool trigger)
	{
		var box = owner.AddComponent<Collider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
	}
}

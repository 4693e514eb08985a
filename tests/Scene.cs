/*
 * Base for every test class. The constructor resets the host and shared static flags, then builds
 * the managers, HUD, a distract point and the player. The helpers below create further objects,
 * and Load activates everything still pending in one pass. A root object made by Obj stays
 * inactive until Load, so Set can finish configuring its components before Unity runs their Awake
 * or OnEnable. Enter, Leave and Tap then drive the scene, and the small query helpers read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A gameplay scene built in code: managers, HUD and the player, who waits away from the origin,
// where each test puts what it tries. Load activates it as a scene load does.
public abstract class Scene
{
	/// <summary>
	/// Holds the root objects awaiting Load, each with the active state it should get.
	/// </summary>
	readonly List<(GameObject, bool)> pending = new List<(GameObject, bool)>();
	protected readonly GameObject player;
	protected readonly PlayerContoller control;
	protected readonly HUD hud;
	protected readonly GameManager game;
	protected readonly HintManager hint;
	protected readonly SoundManager sound;
	protected readonly Inventory inventory;
	protected readonly DistractWayPoint distractPoint;

	protected Scene()
	{
		// Static flags live across tests, so each constructor resets them. xUnit makes a new
		// instance per test, and the assembly attribute stops tests from running in parallel over
		// this shared state.
		Host.Reset();
		Constant.CurrLevel = 1;
		Constant.sound = Constant.music = Constant.clownReached = true;
		CCTV.shouldStopCameraMovement = false;
		// Three hints let tests see the first and second hint show in turn.
		hint = Add<HintManager>(Obj("Hint", tag: Constant.TAG.HINT), new { hintText = Add<Text>(Obj("HintText")), hints = new[] { "h1", "h2", "h3" } });
		GameObject speaker = Obj("Sound");
		sound = Add<SoundManager>(speaker, new { effectSource = Add<AudioSource>(speaker), alarmSource = Add<AudioSource>(speaker),
			effectClips = Enum.GetNames(typeof(SoundManager.SoundEfect)).Select(n => new AudioClip { name = n }).ToArray() });
		inventory = Add<Inventory>(Obj("Inventory", tag: Constant.TAG.INVENTORY));
		hud = Add<HUD>(Obj("HUD"), new { HUD_Items = Obj("Items"), levelFailPanel = Obj("Fail", on: false), levelWinPanel = Obj("Win", on: false),
			rateUsPanel = Obj("RateUs", on: false), alertMode = Obj("Alert", on: false), dogToysBtn = Obj("ToysBtn", on: false),
			stunGunBtn = Obj("StunBtn", on: false), pauseScreen = Obj("Pause", on: false), joystick = Obj("Joystick"), stunGunCharge = Add<Image>(Obj("Charge")) });
		game = Add<GameManager>(Obj("GameManager"), new { mHud = hud });
		// The distract point sits at (50, 50), away from the origin and the player, so it only
		// fires when something is moved there.
		distractPoint = Trigger<DistractWayPoint>(new { waitTime = 1f }, 50, 50);
		distractPoint.tag = Constant.TAG.DISTRACT_WAY_POINT;
		Add<TapdaqHandler>(Obj("Tapdaq"));
		// The player waits at z -50, which Leave restores.
		player = Obj("Player", 0, -50, Constant.TAG.PLAYER);
		Add<BoxCollider>(player, new { center = new Vector3(0, 1, 0), size = new Vector3(0.5f, 2, 0.5f) });
		Animated(player);
		control = Add<PlayerContoller>(player, new { controller_3D = Add<Controller3D>(player), selfMeshRenderer = Add<Renderer>(player),
			lookcam = Add<LookCam>(Obj("Cam"), new { target = player.transform }), myArrow = Add<Arrow>(Obj("Arrow"), new { player }) });
	}

	/// <summary>
	/// The object is created inactive so that components added afterwards do not start early. A
	/// child takes its state at once, since its parent governs its activity anyway, while a root
	/// waits in pending. The position is set in world coordinates after parenting, and its height
	/// is always 0.
	/// </summary>
	protected GameObject Obj(string name = "Object", float x = 0, float z = 0, string tag = "Untagged", bool on = true, GameObject parent = null)
	{
		var gameObject = new GameObject(name) { tag = tag };
		gameObject.SetActive(false);
		gameObject.transform.SetParent(parent?.transform);
		gameObject.transform.position = new Vector3(x, 0, z);
		if (parent) gameObject.SetActive(on);
		else pending.Add((gameObject, on));
		return gameObject;
	}

	// Sets fields, public or serialized, by the names of the given object's properties.
	protected static T Set<T>(T target, object fields)
	{
		// For each property of the anonymous object, the code walks up from the runtime type to
		// the first class that declares a field of that name, private ones included, and sets that
		// field. A name with no matching field walks past the top of the hierarchy and ends in an
		// exception.
		foreach (PropertyInfo property in fields.GetType().GetProperties())
		{
			Type type = target.GetType();
			while (type.GetField(property.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null) type = type.BaseType;
			type.GetField(property.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, property.GetValue(fields));
		}
		return target;
	}

	/// <summary>
	/// With fields left null, Add only attaches the component; otherwise it also assigns the named
	/// fields.
	/// </summary>
	protected static T Add<T>(GameObject gameObject, object fields = null) where T : Component, new() =>
		fields == null ? gameObject.AddComponent<T>() : Set(gameObject.AddComponent<T>(), fields);

	protected T Trigger<T>(object fields = null, float x = 0, float z = 0) where T : Component, new()
	{
		// The object is named after the component type, placed at (x, 0, z) and given a trigger
		// box collider.
		GameObject gameObject = Obj(typeof(T).Name, x, z);
		Add<BoxCollider>(gameObject, new { isTrigger = true });
		return Add<T>(gameObject, fields);
	}

	protected static Animation_Controller Animated(GameObject gameObject) =>
		Add<Animation_Controller>(gameObject, new { animatorController = Add<Animator>(gameObject) });

	protected GameObject Guard(float x = 0, float z = 0, bool on = true)
	{
		// A guard is tagged NPC and given a trigger collider, a nav agent, animator, NPC
		// controller and a WayPointMovement that starts disabled; TriggerTests checks that a
		// trigger enables it.
		GameObject guard = Obj("Guard", x, z, Constant.TAG.NPC, on);
		Add<BoxCollider>(guard, new { isTrigger = true });
		Add<NavMeshAgent>(guard);
		Animated(guard);
		Add<NPC_Controller>(guard);
		Add<WayPointMovement>(guard).enabled = false;
		return guard;
	}

	// A door is CLOSED until its state is set, as DoorManager does for each level.
	protected T Door<T>(float x = 0, DOOR_STATE state = DOOR_STATE.DEFAULT) where T : Door, new()
	{
		GameObject door = Obj("Door", x, 0, Constant.TAG.DOOR);
		// The 4 by 2 by 2 trigger box spans both door leaves, which are placed one unit either
		// side of x.
		Add<BoxCollider>(door, new { isTrigger = true, size = new Vector3(4, 2, 2) });
		GameObject left = Obj("Left", x - 1, parent: door), right = Obj("Right", x + 1, parent: door);
		Add<BoxCollider>(left);
		Add<BoxCollider>(right);
		T component = Add<T>(door, new { LeftDoor_Obj = left, RightDoor_Obj = right, doorID = 1 });
		component.SetDoorState(state);
		return component;
	}

	/// <summary>
	/// Puts the stun gun on the player and reuses the player's Animation_Controller. Its stun_time
	/// of 2 seconds is what ToolTests times its checks against.
	/// </summary>
	protected StunGun Gun() => Add<StunGun>(player, new { Player = player, Gun = Obj("Gun"), Stunn_effect = Obj("Effect"), stunn_time = 2f,
		lighting_script = Add<DigitalRuby.LightningBolt.LightningBoltScript>(Obj("Bolt")), anim_controller = player.GetComponent<Animation_Controller>() });

	protected void Load()
	{
		// Activates the roots in creation order, then clears the list, so a second Load only
		// activates objects created after the first one.
		foreach ((GameObject gameObject, bool on) in pending) gameObject.SetActive(on);
		pending.Clear();
		Host.Step();
	}

	protected void Enter(GameObject target, GameObject who = null)
	{
		(who ?? player).transform.position = target.transform.position;
		Host.Step();
	}

	protected void Leave()
	{
		player.transform.position = new Vector3(0, 0, -50);
		Host.Step();
	}

	protected static void Tap(Component pickup) => pickup.gameObject.SendMessage("OnMouseDown");
	/// <summary>
	/// Matches a substring of any line logged since the last clear.
	/// </summary>
	protected static bool Logged(string text) => Debug.logged.Any(line => line.Contains(text));
	protected static bool Triggered(GameObject gameObject, string name) => gameObject.GetComponent<Animator>().GetBool(name);
	protected static bool Distracted(GameObject guard) => guard.GetComponent<WayPointMovement>().isDistracted;
	/// <summary>
	/// Held reports the isAutoControled flag, which the tests treat as the player being held.
	/// </summary>
	protected bool Held => control.controller_3D.isAutoControled;
	protected string Hint => hint.hintText.text;
}

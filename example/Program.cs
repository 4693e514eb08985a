// The host's part of Unity, for the game's scripts on the engine stand-in: builds each scene in
// code, steps frames, moves the joystick, taps and follows SceneManager.LoadScene, printing the
// game's log as it goes. It ends when GameManager reports the level complete.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Root objects of the scene being built, each with the active state it should take; they stay
// inactive until Load switches them on in this order, so Awake and OnEnable run in the order the
// objects were made.
var scene = new List<(GameObject, bool)>();

// Every object starts inactive, so components added after Make do not wake until the object or its
// root is activated; x and z are world coordinates on the ground plane, kept after parenting.
GameObject Make(string name, float x = 0, float z = 0, string tag = "Untagged", bool active = true, Transform parent = null)
{
    var gameObject = new GameObject(name) { tag = tag };
    gameObject.SetActive(false);
    gameObject.transform.SetParent(parent);
    gameObject.transform.position = new Vector3(x, 0, z);
    // A child takes its own state at once: under its inactive root nothing runs yet.
    if (parent) gameObject.SetActive(active);
    else scene.Add((gameObject, active));
    return gameObject;
}

// Sets a serialized field, as the scene file would.
void Set(object component, string field, object value)
{
    // Walks from the component's own type through its base types, since GetField on a derived type
    // does not return private fields declared by a base class; a name no type declares runs the
    // walk past object, where type becomes null and the call throws.
    for (Type type = component.GetType(); ; type = type.BaseType)
    {
        FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (info == null) continue;
        info.SetValue(component, value);
        return;
    }
}

// Loading the scene activates what it holds: Awake and OnEnable run.
void Load(string name)
{
    Console.WriteLine($"host: scene {name} loaded");
    foreach ((GameObject gameObject, bool active) in scene) gameObject.SetActive(active);
    // Cleared so the next scene's roots start a fresh list; objects of earlier scenes are not
    // touched here.
    scene.Clear();
}

BoxCollider Box(GameObject gameObject, float x, float z, bool trigger = true)
{
    // Height is fixed at 2 and the box is a trigger by default, while the player and the door leaf
    // pass false for solid colliders.
    BoxCollider box = gameObject.AddComponent<BoxCollider>();
    box.size = new Vector3(x, 2, z);
    box.isTrigger = trigger;
    return box;
}

Animation_Controller Animated(GameObject gameObject)
{
    // The Animator is assigned while the object is still inactive, so the field is filled before
    // the scene load wakes the controller.
    Animation_Controller controller = gameObject.AddComponent<Animation_Controller>();
    controller.animatorController = gameObject.AddComponent<Animator>();
    return controller;
}

// Splash: its Start loads the menu.
Make("Splash").AddComponent<Splash>().deletePref = true;
// deletePref is set before Load wakes Splash; the loop after it steps frames until a scene load
// gives the active scene a name.
Load(Constant.SCENE.SPLASH);
while (SceneManager.GetActiveScene().name == "") Host.Step();

// Menu: the level select; the player taps level 1, whose button loads the gameplay.
Host.UnloadScene();
GameObject level1 = Make("Level1Button");
level1.AddComponent<Button>();
LevelScreen levelScreen = level1.AddComponent<LevelScreen>();
levelScreen.index = 1;
// Passing a parent applies these children's states at once; they wake only when Load activates the
// inactive button.
levelScreen.locked = Make("Locked", active: false, parent: level1.transform);
levelScreen.selected = Make("Selected", active: false, parent: level1.transform);
Load(Constant.SCENE.MAIN_MENU);
// Reports the states LevelScreen gave its two children when the load woke it.
Console.WriteLine($"host: level 1 selected: {levelScreen.selected.activeSelf}, locked: {levelScreen.locked.activeSelf}");
// The tap is played out by setting the level and loading the gameplay directly; CurrLevel 1 is
// also what HUD.ShowLevelWin compares with the saved index, so a win with the default index 1
// saves 2.
Constant.CurrLevel = 1;
SceneManager.LoadScene(Constant.SCENE.GAME_PLAY);

// Gameplay: managers, HUD, the player, a guard on two waypoints, a key door and checkpoints.
Host.UnloadScene();
// Its Awake, run by Load, resets Constant.HintCount to 0, so the first UpdateHint shows the first
// of these two hints and later calls leave the second one shown.
HintManager hintManager = Make("HintManager", tag: Constant.TAG.HINT).AddComponent<HintManager>();
hintManager.hintText = Make("HintText").AddComponent<Text>();
hintManager.hints = new[] { "Take the key card, open the lab door and unlock the machine.", "The lab is unlocked!" };
SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
sound.effectSource = sound.gameObject.AddComponent<AudioSource>();
sound.alarmSource = sound.gameObject.AddComponent<AudioSource>();
// One clip per SoundEfect name in declaration order, eight in all, so the (int)effect index in
// PlaySound finds the matching clip.
sound.effectClips = Array.ConvertAll(Enum.GetNames(typeof(SoundManager.SoundEfect)), n => new AudioClip { name = n });
Inventory inventory = Make("Inventory", tag: Constant.TAG.INVENTORY).AddComponent<Inventory>();
HUD hud = Make("HUD").AddComponent<HUD>();
hud.HUD_Items = Make("HUD_Items");
hud.joystick = Make("Joystick");
// Made inactive: only ShowLevelWin turns it on, which the last report checks.
hud.levelWinPanel = Make("LevelWin", active: false);
hud.alertMode = Make("AlertMode", active: false);
hud.stunGunCharge = Make("StunGunCharge").AddComponent<Image>();
GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
gameManager.mHud = hud;
// Placed far off and tagged so WayPointMovement.Distract can find it by tag and move it to the
// distraction point.
Make("DistractWayPoint", 100, 100, Constant.TAG.DISTRACT_WAY_POINT).AddComponent<DistractWayPoint>();

GameObject player = Make("Player", tag: Constant.TAG.PLAYER);
// A solid 0.5 by 0.5 box; the player starts at the origin, and the Vertical axis moves it along
// +z.
Box(player, 0.5f, 0.5f, false);
Animated(player);
PlayerContoller playerContoller = player.AddComponent<PlayerContoller>();
playerContoller.controller_3D = player.AddComponent<Controller3D>();
playerContoller.selfMeshRenderer = player.AddComponent<Renderer>();
playerContoller.lookcam = Make("PlayerCam", tag: Constant.TAG.PLAYER_CAM).AddComponent<LookCam>();
playerContoller.lookcam.target = player.transform;
// The arrow sits one unit ahead of the player; its target is set to the machine once that exists.
playerContoller.myArrow = Make("Arrow", 0, 1).AddComponent<Arrow>();
playerContoller.myArrow.player = player;

// The guard stands on the first waypoint's spot, tagged as an NPC.
GameObject guard = Make("Guard", -6, 2, Constant.TAG.NPC);
Box(guard, 0.5f, 0.5f);
guard.AddComponent<NavMeshAgent>().speed = 2;
Animated(guard);
guard.AddComponent<NPC_Controller>();
WayPointMovement patrol = guard.AddComponent<WayPointMovement>();
// Disabled before the load; the start trigger is handed this component below.
patrol.enabled = false;
patrol.wayPoints = new[] { Make("WayPoint1", -6, 2).AddComponent<WayPoint>(), Make("WayPoint2", -6, 8).AddComponent<WayPoint>() };
// Both stops wait 1 second; with two points the patrol index runs 0, 1, 0, so the guard walks back
// and forth between z 2 and z 8.
Array.ForEach(patrol.wayPoints, w => w.waitTime = 1);

// The machine checkpoint starts inactive at z 14; the start trigger holds it as its next
// checkpoint.
GameObject machine = Make("LabMachineCheckPoint", 0, 14, active: false);
Box(machine, 4, 1);
DoorUnlockMachineCheckPoint machineCheckPoint = machine.AddComponent<DoorUnlockMachineCheckPoint>();
machineCheckPoint.CheckPointCameraTransform = Make("MachineView", 0, 12).transform;
machineCheckPoint.redBeeper = Make("RedBeeper", parent: machine.transform);
machineCheckPoint.greenBeeper = Make("GreenBeeper", active: false, parent: machine.transform);
// Set writes these through reflection, so they need not be public.
Set(machineCheckPoint, "ShouldCompleteLevel", true);
Set(machineCheckPoint, "PlayerPositionAtEnterPassword", Make("AtMachine", 0, 14.5f).transform);
playerContoller.myArrow.target = machine.transform;

// A 4-wide trigger at z 3 that the player crosses on the straight walk up from the origin.
GameObject start = Make("StartTrigger", 0, 3);
Box(start, 4, 1);
TemporaryTrigger startTrigger = start.AddComponent<TemporaryTrigger>();
startTrigger.nextCheckPoint = machine;
Set(startTrigger, "waypointMovement", patrol);

// Key value 1 matches the door's doorID and the inventory check after the tap.
DressCollection keyCard = Make("KeyCard", 2, 6).AddComponent<DressCollection>();
keyCard.keyValue = 1;

// The door sits at z 10, between the key card and the machine, with a 4 by 2 trigger and a solid
// leaf as its child.
GameObject doorObject = Make("LabDoor", 0, 10, Constant.TAG.DOOR);
Box(doorObject, 4, 2);
Door door = doorObject.AddComponent<Door>();
door.doorID = 1;
door.LeftDoor_Obj = Make("LeftLeaf", -1, 10, parent: doorObject.transform);
Box(door.LeftDoor_Obj, 2, 0.2f, false);
DoorManager doorManager = Make("DoorManager", tag: Constant.TAG.DOORMANAGER).AddComponent<DoorManager>();
doorManager.envDoors = new[] { door };
Make("TapdaqHandler").AddComponent<TapdaqHandler>();
Load(Constant.SCENE.GAME_PLAY);
// Called after the load, once DoorManager and the door have woken.
doorManager.setDoorState(new[] { DOOR_STATE.KEYDOOR });

// Play: walk forward, tap the key card on the way, walk through the door to the machine.
string hint = null;
// Each frame sets the Vertical axis and steps once; a hint line is printed only when the text
// differs from the last one printed.
void Frame(float vertical)
{
    Input.SetAxis("Vertical", vertical);
    Host.Step();
    if (hintManager.hintText.text != hint) Console.WriteLine("hint: " + (hint = hintManager.hintText.text));
}
while (player.transform.position.z < 6) Frame(1);
// The walk stopped at z 6, level with the key card, which is then tapped by sending OnMouseDown as
// a touch would.
Console.WriteLine("host: the player taps the key card");
keyCard.gameObject.SendMessage("OnMouseDown");
Console.WriteLine("host: key 1 in the inventory: " + inventory.CheckKeyFromInventory(1));
while (!playerContoller.controller_3D.isAutoControled && player.transform.position.z < 20) Frame(1);
Console.WriteLine($"host: the door is open: {door.LeftDoor_Obj.transform.localEulerAngles}; the player is at the machine");
// Idle frames: t counts 0.02 per frame, so at most 500 frames, ending early once GameManager
// reports COMPLETE.
for (float t = 0; t < 10 && gameManager.state != GAME_STATE.COMPLETE; t += 0.02f) Frame(0);

Console.WriteLine($"host: the guard patrols at {guard.transform.position}, alert mode: {hud.alertMode.activeSelf}");
// With CurrLevel 1 and a saved index of 1, a win saves 2, which this line reads back.
Console.WriteLine($"host: game state {gameManager.state}, win panel shown: {hud.levelWinPanel.activeSelf}, level unlocked: {PreferenceManager.getLevelLockingIndex()}");
// Exit code 0 only when the level was completed, 1 otherwise.
return gameManager.state == GAME_STATE.COMPLETE ? 0 : 1;

/*
 * Holds the game's shared names and global state. The names are analytics and store labels, tag,
 * layer, scene and Animator trigger names, and one mission text per level. The static fields, such
 * as the current level, the hint count and the audio flags, can be read or written by any script.
 * It also calls Android Java code through Unity's AndroidJavaClass bridge, to check whether a
 * package is installed and to start a system share. The rate and social methods open a link with
 * Application.OpenURL. Nothing here stores the static fields, so each launch starts from their
 * initializers.
 */
using System;
using UnityEngine;

public static class Constant  
{	 
	//Analytics & IAP
	public const string World = "Neighbour";
	/// <summary>
	/// Being const, these values are copied into each compiled use, so a change only takes effect
	/// once the scripts that use them are rebuilt.
	/// </summary>
	public const string Point = "Episode";
	public const string Phase = "Mission";
	public const string Currency = "Coins";

	public const string LevelComplete = "LevelComplete";
	public const string InAPP = "InAPP";
	public const string Store = "Store";

	/// <summary>
	/// This is set the first time Constant is used, by adding Application.bundleIdentifier to the
	/// prefix. It is not readonly, so any assignment elsewhere changes what RateUs opens.
	/// </summary>
	public static string PLAYSTOR_RATEUS = "https://play.google.com/store/apps/details?id="+Application.bundleIdentifier;
	public static string ITUNE_RATEUS = "itms-apps://itunes.apple.com/app/id"+ Application.bundleIdentifier;

	/// <summary>
	/// These are session-wide progress values that start at level 1 and episode 1.
	/// GameManager.OnLevelComplete reads CurrLevel to decide whether the rate-us panel shows.
	/// </summary>
	public static int CurrLevel = 1;
	public static int CurrEP = 1;
	public static int playIteration = 0;
	public static bool isAmazonBuild = false;
	public static bool clownReached = true;
	public static int HintCount = 0;
	/// <summary>
	/// Both audio flags start as true on every launch, because nothing in this class saves or loads
	/// them.
	/// </summary>
	public static bool music = true;
	public static bool sound = true;
	//Global Level Setting..
	
	
	//TAGS are Defined here...
	public static class TAG       
	{
		/// <summary>
		/// Each value here must match a tag defined in the Unity project exactly, case included.
		/// Otherwise tag comparisons fail, and FindGameObjectWithTag finds nothing.
		/// </summary>
		public static string HUD="HUD";
		public static string NPC = "NPC";
		public static string DOOR = "Door";		
		public static string CCTV= "CCTV";
		public static string HINT = "Hint";
		public static string HINTUPDATER = "HintUpdater";
		public static string ENEMY = "Enemy";
		public static string MUSIC = "Music";
		public static string PLAYER = "Player";
		public static string CineCam = "CineCam";
		public static string MANAGER = "Manager";
		public static string Penelope = "Penelope";
		public static string WAY_POINT = "WayPoint";
		public static string INVENTORY = "Inventory";
		public static string CNJoyStick = "CNJoyStick";
		public static string PLAYER_CAM = "PlayerCam";
		public static string HIDE_COl = "HideCollider";
		public static string DOORMANAGER = "DoorManager";
		public static string COLLECTABLE = "Collectable";
		public static string POOL_HANDLER = "PoolHandler";
		public static string DESTRUCTABLE = "Destructable";
		public static string LevelComplete = "LevelComplete";
		public static string DISTRACT_WAY_POINT = "DistractWayPoint";
		public static string Level1TutorialHand = "Level1TutorialHand";
	}
	//TAGS are Defined here...Done
	
	//LayerS are Defined here...
	public static class LAYER       
	{
		public static string PLAYER = "Player";
	}
	
	//Scenes are Defined here...
	public static class SCENE   
	{
		public static string SPLASH = "SplashScene";
		public static string MAIN_MENU = "Menu";
		public static string GAME_PLAY = "Gameplay";
	}

	public static class TRIGGERS
	{
		/// <summary>
		/// These names are handed to Animation_Controller.SetTriggerOfAnimator, and each must match
		/// an Animator parameter. Aim is the exception in naming: its field name differs from its
		/// value, IsAim.
		/// </summary>
		public const string Sit = "Sit";
		public const string Die = "Die";
		public const string Aim = "IsAim";
		public const string Shoot = "Shoot";
		public const string Stunn = "Stunn";
		public const string Throw = "Throw";
		public const string MakeUp = "MakeUp";
		public const string StandUp = "StandUp";
		public const string GunDown = "GunDown";
		public const string EnterCard = "EnterCard";
		public const string TakeSelfie = "TakeSelfie";
		public const string ThrowPurse = "ThrowPurse";
		public const string OpenGasVal = "OpenGasVal";
		public const string EnterPassword = "EnterPassword";
		public const string Inject = "Inject";
		public const string Detonate = "Detonate";
	}



	/// <summary>
	/// This holds one mission text per level, levels 1 to 13 in order, as the trailing comments
	/// mark. The declared size must equal the number of entries, so a new level needs both the size
	/// raised and an entry added.
	/// </summary>
	public static string[] descriptions = new string[13]
		{
			"Move into the hospital while avoiding the guards.",														// Level 1
			"Move further into the hospital, beware that security cameras are there!",									// Level 2
			"Find the keycard and unlock the restricted area of the hospital.",											// Level 3
			"You have to get Stun Gun from the guard. Steal his card and find out what’s going on in hospital.",		// Level 4
			"Something creepy going on here. You have to open more doors and find out the secret.",						// Level 5
			"It looks like Clown is doing some bio experiment on humans. Find scientist’s dressing room around and get the gas masks.",		// Level 6
			"All doors are closed now. You have to find a way to enter in the lab again. Some patients tried to escape, see if they could succeed.",	// Level 7
			"Clown has activated defense system. Find out the control room to reboot security system. Cross the lasers before system boot up.",			// Level 8
			"A lot of guards are patrolling here. You have to release poisonous gas to get them down. It will help you enter the patients area.",			// Level 9
			"Clown is working on some lethal virus. He is infecting patients in the lab. You need to find vaccine to cure patients.",						// Level 10
			"You have collected the vaccine. Now you have to find the secret laboratory and give vaccine to patients.",									// Level 11
			"There are so many hostages in the hospital, you have to find those hostages by unlocking the restricted area.",							// Level 12
			"Well done, Now final task is to explode this hospital by find out some explosive material."												// Level 13
		};


	private static string twiterLink = "https://twitter.com/example_studio";
	private static string facebook = "https://www.facebook.com/example-studio";

	/// <summary>
	/// Gets the current activity through the bridge, then its PackageManager, and reads every
	/// installed package. It returns true at the first packageName that String.CompareTo reports
	/// equal to the argument, and false after the whole list. It needs an Android runtime, because
	/// each step is a Java call.
	/// </summary>
	public static bool checkPackageAppIsPresent(string package) 
	{
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject pm = ca.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject list = pm.Call<AndroidJavaObject>("getInstalledPackages", 0);
		int size = list.Call<int>("size");
		// size is read once, so a device with 200 packages costs 200 get calls and 200 field reads
		// before a miss returns false.
		for (int i = 0; i < size; i++)
		{
			AndroidJavaObject ai = list.Call<AndroidJavaObject>("get", i);
			String pname = ai.Get<String>("packageName");
			if (pname.CompareTo(package) == 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// With a texture, it saves a PNG in persistentDataPath, named from the local time to the
	/// second, then shares that file and the text. Two shares in the same second therefore write to
	/// the same file.
	/// </summary>
	public static void ShareImage(string url, string message, Texture2D texture = null)
	{
		if (texture != null)
		{
			// If any step of the image share throws, the catch sends the same text and subject
			// with no attached file.
			try
			{
				Debug.Log(texture.name);
				byte[] bytes = texture.EncodeToPNG();
				// Save the screenshot
				string filePath = System.IO.Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");

				// Write the file to the device
				System.IO.File.WriteAllBytes(filePath, texture.EncodeToPNG());

				System.IO.File.WriteAllBytes(filePath, bytes);

				AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
				intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
				
				// image Url to URI
				AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
				AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + filePath);
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
				
				// Adding Text
				intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				// The text joins message and url with a newline, so message "Play now" and url "x"
				// give "Play now\nx". The subject is the literal SUBJECT.
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message + "\n" + url);
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
				
				//Image Sharing
				intentObject.Call<AndroidJavaObject>("setType", "image/png");
				
				// setType was called twice, and an Intent keeps the last type set, so this share
				// goes out as image/png with the text extras alongside.
				AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
				currentActivity.Call("startActivity", intentObject);
			}
			catch
			{
				// This fallback builds a new Intent, so the stream extra from the failed attempt
				// is not carried over.
				AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
				intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
				
				// Adding Text
				intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message + "\n" + url);
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
				
				// No image is attached: the share stays text
				intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				
				AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
				currentActivity.Call("startActivity", intentObject);
			}
		}
		else
		{
			// Without a texture, only a text share is tried, and any exception is caught, so the
			// method returns with nothing shown.
			try
			{
				AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
				intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
				
				// Adding Text
				intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message + "\n" + url);
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
				
				// No image is attached: the share stays text
				intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				
				AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
				currentActivity.Call("startActivity", intentObject);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Hands PLAYSTOR_RATEUS to Application.OpenURL, which passes it to the system's link handler.
	/// </summary>
	public static void RateUs() {
		Application.OpenURL(PLAYSTOR_RATEUS);
	}

	public static void GotoTwitter() {
		Application.OpenURL(twiterLink);
	}
	/// <summary>
	/// The link comes from getlikeUsLink, which returns the stored facebook field.
	/// </summary>
	public static void Likeus() {
		Application.OpenURL(getlikeUsLink());
	}

	private static string getlikeUsLink() {
		return facebook;
	}
}

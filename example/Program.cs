// The host: plays Unity's part for the scripts in src/. It builds the objects the game's scenes
// hold, runs the engine stand-in's loop, and takes each command-line argument as a button tap.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Scene
{
	public const float FrameTime = 1f / 30f;

	public GameController game;
	public IAPController shop;
	public SocialMediaShare share;
	public Transform actor;
	MonoBehaviour[] scripts;

	/// <summary>
	/// The persistent root first (Awake, then Start on the next frame), then the menu.
	/// </summary>
	public static Scene Load()
	{
		new GameObject("BootStrapper").AddComponent<BootStrapper>();
		EngineLoop.Frame(FrameTime);
		return LoadMenu();
	}

	/// <summary>
	/// The menu's scripts with the objects their fields name; a level load before it takes those
	/// of an earlier menu, as going back to the menu does.
	/// </summary>
	public static Scene LoadMenu()
	{
		Scene scene = new Scene();
		GameObject menu = new GameObject("Menu");
		scene.game = menu.AddComponent<GameController>();
		scene.shop = menu.AddComponent<IAPController>();
		scene.share = menu.AddComponent<SocialMediaShare>();
		scene.scripts = new MonoBehaviour[] { scene.game, scene.shop, scene.share, menu.AddComponent<DisableMultitouch>() };

		scene.game.RewardVideoButton = new GameObject("RewardVideoButton");
		scene.game.googlePlayPopUp = Hidden("googlePlayPopUp");
		scene.game.actorParentGo = new GameObject("actorParentGo");
		scene.shop.loadingScreen = Hidden("loadingScreen");
		scene.shop.rateGo = new GameObject("rateGo");
		scene.shop.likeIXRORIOPageMoolahGo = new GameObject("likeIXRORIOPageMoolahGo");
		scene.shop.likeQuavoniaPageMoolahGo = new GameObject("likeQuavoniaPageMoolahGo");
		scene.shop.tryWhizKittyMoolahGo = new GameObject("tryWhizKittyMoolahGo");
		scene.shop.trySolitaireMoolahGo = new GameObject("trySolitaireMoolahGo");

		GameObject character = new GameObject("Frank");
		character.AddComponent<Character>().itemId = ToysIncStoreAssets.FRANK_ITEM_ID;
		character.AddComponent<RotateObjectC>();
		character.transform.parent = scene.game.actorParentGo.transform;
		scene.actor = character.transform;

		EngineLoop.Frame(FrameTime);
		return scene;
	}

	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// "Method" or "Method:arg" calls that public method on whichever menu script has it, as a
	/// button's OnClick does, then lets one frame pass.
	/// </summary>
	public void Tap(string tap)
	{
		Debug.Log("TAP " + tap);
		string[] parts = tap.Split(':', 2);
		foreach(MonoBehaviour script in scripts)
		{
			MethodInfo method = script.GetType().GetMethod(parts[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if(method == null)
				continue;
			object[] arguments = method.GetParameters().Zip(parts.Skip(1), (parameter, text) => Convert.ChangeType(text, parameter.ParameterType)).ToArray();
			method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			EngineLoop.Frame(FrameTime);
			return;
		}
		Debug.Log("no menu script has " + parts[0] + ": skipped");
	}

	public static int Main(string[] args)
	{
		Scene scene = Load();
		foreach(string tap in args)
			scene.Tap(tap);
		// One second of game time, so waiting coroutines finish.
		for(int frame = 0; frame < 30; frame++)
			EngineLoop.Frame(FrameTime);
		return 0;
	}
}

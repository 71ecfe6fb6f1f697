using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-ins and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a first start ever: clean PlayerPrefs, the stand-ins as a new
/// process has them, and the scene loaded as the example loads it, with the console captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	protected Scene scene;

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		ResetStandIns();
		scene = Scene.Load();
	}

	/// <summary>
	/// Every static field of the stand-ins back to its default and every collection empty, so the
	/// handlers and objects of an earlier start are gone; PlayerPrefs stay.
	/// </summary>
	protected static void ResetStandIns()
	{
		foreach(Type type in typeof(GameObject).Assembly.GetTypes())
		{
			if(type.Namespace == null && !type.Name.StartsWith("MoPub") || type.Name.StartsWith("<"))
				continue;
			foreach(FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if(!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, typeof(IEnumerable).IsAssignableFrom(field.FieldType) && field.FieldType != typeof(string)
						? Activator.CreateInstance(field.FieldType) : null);
		}
	}

	/// <summary>Back to the menu, as after a game: the level load takes the old menu first.</summary>
	protected void ReloadMenu()
	{
		Application.LoadLevel("Menu");
		EngineLoop.Frame(Scene.FrameTime);
		scene = Scene.LoadMenu();
	}

	protected string Log { get { return output.ToString(); } }

	protected int Times(string text)
	{
		return Regex.Matches(Log, Regex.Escape(text)).Count;
	}

	protected static int Balance(string itemId)
	{
		return PlayerPrefs.GetInt("balance:" + itemId);
	}

	protected static void Frames(int count)
	{
		for(int frame = 0; frame < count; frame++)
			EngineLoop.Frame(Scene.FrameTime);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}
}

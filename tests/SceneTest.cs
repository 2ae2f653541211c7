using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in, PlayerPrefs and the scripts' flags are static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and cleared PlayerPrefs, with the example's scenes registered.</summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Scenes.Register ();
		Host.Load (0);
		PlayerPrefs.DeleteAll ();
	}

	protected static string Logged (Action act)
	{
		var log = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (log);
		try {
			act ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	protected static (float, float, float) Position (Transform t) => (t.position.x, t.position.y, t.position.z);

	/// <summary>Whether the parking's marker, its park trigger, is shown.</summary>
	protected static bool Shown (string parking) => Scenes.Park (parking).gameObject.activeSelf;

	protected static GameObject Vehicle (string name) => GameObject.Find ("VehicleManager").transform.FindChild (name).gameObject;

	/// <summary>The gameplay scene with level 1 started.</summary>
	protected static void Quarry ()
	{
		PlayerPrefs.SetInt ("LevelNo", 1);
		Host.Load (Scenes.Gameplay);
		Scenes.Run (0.2f);
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the host does: the example's scenes, frames, keys and mouse.
/// </summary>
static class Play
{
	/// <summary>
	/// The scripts' statics (money, unlocks, score, lives, stats) as the game starts with them.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> initial = Statics();

	static Dictionary<FieldInfo, object> Statics()
	{
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		foreach (Type type in new[] { typeof(GameManagerScript), typeof(scoreScript) })
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				values[field] = field.GetValue(null);
			}
		}
		return values;
	}

	/// <summary>
	/// A fresh engine and fresh script statics, with the example's loader.
	/// </summary>
	public static void Reset()
	{
		Engine.Reset();
		Engine.levelLoader = Scenes.Build;
		foreach (KeyValuePair<FieldInfo, object> pair in initial)
		{
			pair.Key.SetValue(null, pair.Value);
		}
	}

	/// <summary>
	/// Loads the scene in one frame.
	/// </summary>
	public static void Load(int level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
	}

	public static void Start(int level)
	{
		Reset();
		Load(level);
	}

	/// <summary>
	/// The loaded level with its load screen waited out; the spawner is left off unless wanted.
	/// </summary>
	public static void Wait(bool spawner = false)
	{
		Find("Spawner").active = spawner;
		Engine.Frames(750);
	}

	public static void ActiveLevel(bool spawner = false)
	{
		Start(1);
		Wait(spawner);
	}

	/// <summary>
	/// Something with this tag touches the place.
	/// </summary>
	public static void Touch(string tag, Vector3 place)
	{
		UnityEngine.Object.Instantiate(Scenes.Make(tag, tag, new Vector3(0f, 0f, 0f), 0.3f), place, Quaternion.identity);
		Engine.Frame();
	}

	/// <summary>
	/// A pickup with this tag reaches the player.
	/// </summary>
	public static void Collect(string tag)
	{
		Touch(tag, Find("Player").transform.position);
	}

	/// <summary>
	/// A scene of the objects that build makes, as a scene file would hold them.
	/// </summary>
	public static void Scene(Action build)
	{
		Reset();
		Engine.levelLoader = level => build();
		Load(1);
	}

	public static GameObject Find(string name)
	{
		return Engine.scene.Find(g => g.name == name);
	}

	public static List<GameObject> All(string name)
	{
		return Engine.scene.FindAll(g => g.name == name);
	}

	public static int Active(string name)
	{
		return All(name).FindAll(g => g.active).Count;
	}

	public static int Shown(string name)
	{
		return All(name).FindAll(g => g.renderer.enabled).Count;
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Puts an object at a place and switches it on, as a script would.
	/// </summary>
	public static GameObject Place(GameObject target, float x, float y)
	{
		target.transform.position = new Vector3(x, y, 0f);
		target.active = true;
		return target;
	}

	/// <summary>
	/// What the frames write to standard output.
	/// </summary>
	public static string Output(Action frames)
	{
		TextWriter original = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		try
		{
			frames();
		}
		finally
		{
			Console.SetOut(original);
		}
		return written.ToString();
	}

	public static void Near(float expected, float actual)
	{
		Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
	}
}

// Test helper: a fresh start of the example host for each test, with a clean PlayerPrefs store of
// its own, typed commands, and frames between which a test may place scene objects where it needs them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	readonly StringWriter output = new StringWriter(), errors = new StringWriter();
	readonly TextWriter console = Console.Out, consoleErrors = Console.Error;
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	static readonly (FieldInfo, object)[] firstValues = typeof(Cotroller).Assembly.GetTypes()
		.SelectMany(type =>
		{
			RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			return type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		})
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	public Game()
	{
		Console.SetOut(output);
		Console.SetError(errors);
		PlayerPrefs.path = prefs;
		Start();
	}

	/// <summary>A fresh start of the program: the game's statics as at first, the same store.</summary>
	public void Start()
	{
		foreach (var (field, value) in firstValues)
			field.SetValue(null, value);
		UnityEngine.Random.InitState(1);
		Host.Start();
	}

	/// <summary>Types the commands and returns what they printed; no script may have thrown.</summary>
	public string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (var command in commands)
			Host.Run(command);
		Assert.Equal("", errors.ToString());
		return output.ToString().Substring(start);
	}

	/// <summary>Runs frames until done holds (or for the seconds), calling each before every frame.</summary>
	public void Frames(float seconds, Action each = null, Func<bool> done = null)
	{
		for (int i = (int)Math.Round(seconds / Engine.step); i > 0 && (done == null || !done()); i--)
		{
			each?.Invoke();
			Run("wait 0.02");
		}
		if (done != null)
			Assert.True(done(), "not within " + seconds + " s");
	}

	public static GameObject[] All(string name)
	{
		return Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();
	}

	public static GameObject Plane
	{
		get { return GameObject.FindWithTag("Player"); }
	}

	public static void Place(GameObject o, float x, float y)
	{
		o.transform.position = new Vector3(x, y, 0);
	}

	/// <summary>Waits for an object of one of the names whose collider is on.</summary>
	public GameObject Ready(params string[] names)
	{
		Func<GameObject> first = () => Engine.Objects.FirstOrDefault(o => names.Contains(o.name) && o.activeInHierarchy && o.GetComponent<Collider2D>().enabled);
		Frames(10, Guard, () => first() != null);
		return first();
	}

	/// <summary>Holds a target of one of the names in the left bullet lane until a bullet hits it.</summary>
	public void Shoot(params string[] names)
	{
		var target = Ready(names);
		var collider = target.GetComponent<Collider2D>();
		Frames(3, () => Place(target, Plane.transform.position.x - 0.3f, -0.5f), () => target == null || !collider.enabled);
	}

	/// <summary>Puts an object of one of the names on the plane for one frame; returns what that printed.</summary>
	public string HitPlane(params string[] names)
	{
		Place(Ready(names), Plane.transform.position.x, Plane.transform.position.y);
		return Run("wait 0.02");
	}

	/// <summary>Moves what would hit the plane two units aside.</summary>
	public static void Guard()
	{
		var plane = Plane.transform.position;
		foreach (var o in Engine.Objects.Where(o => o.tag == "enemy").ToList())
		{
			var p = o.transform.position;
			if (Math.Abs(p.x - plane.x) < 1.2f && p.y < plane.y + 2.5f)
				Place(o, plane.x > 0 ? plane.x - 2 : plane.x + 2, p.y);
		}
	}

	public static float Speed(GameObject o)
	{
		float y = o.transform.position.y;
		Host.Run("wait 0.2");
		return (y - o.transform.position.y) / 0.2f;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Console.SetError(consoleErrors);
		File.Delete(prefs);
	}
}

// Test helper: a fresh start of the example host for each test, with a clean PlayerPrefs store of
// its own, typed commands, and frames between which a test may place scene objects where it needs them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	readonly StringWriter output = new StringWriter(), errors = new StringWriter();
	readonly TextWriter console = Console.Out, consoleErrors = Console.Error;
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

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
		foreach (var type in typeof(Cotroller).Assembly.GetTypes())
		{
			foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			type.TypeInitializer?.Invoke(null, null);
		}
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

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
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

	/// <summary>Holds the target in the left bullet lane until a bullet hits it.</summary>
	public void Shoot(GameObject target)
	{
		var collider = target.GetComponent<Collider2D>();
		Frames(3, () => Place(target, Plane.transform.position.x - 0.3f, -1.5f), () => target == null || !collider.enabled);
	}

	/// <summary>Waits for an object of that name and puts it on the plane for one frame.</summary>
	public GameObject HitPlane(string name)
	{
		Frames(10, done: () => All(name).Length > 0);
		var o = All(name)[0];
		Place(o, Plane.transform.position.x, Plane.transform.position.y);
		Run("wait 0.02");
		return o;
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

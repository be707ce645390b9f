// The example host: it plays the engine's part for the game's scripts. It holds the scenes, starts
// the game at "Main" with its first frame and drives frames from typed commands, one a line:
//   NAME      presses a button: calls the public method NAME of a script in the loaded scene, then runs one frame (two when it loads a scene)
//   wait S    runs S seconds of frames
//   tilt X    sets Input.acceleration.x
//   show      prints the loaded scene and each active object with an enabled Image, Text or SpriteRenderer
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Begin();
		Engine.Frame();
	}

	public static void Run(string line)
	{
		var words = line.Trim().Split(' ', 2);
		switch (words[0])
		{
			case "":
				return;
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) / Engine.step); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				return;
			case "tilt":
				Input.acceleration = new Vector3(Number(words[1]), 0, 0);
				return;
			case "show":
				Show();
				return;
		}
		var script = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
			.FirstOrDefault(s => s.GetType().GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null);
		if (script == null)
		{
			Console.WriteLine("No button here calls " + words[0]);
			return;
		}
		Engine.Call(script, words[0]);
		// A scene that the press loads also gets its first frame, so that its Start has run before the next press.
		if (Engine.Frame())
			Engine.Frame();
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			var image = o.GetComponent<Image>();
			var text = o.GetComponent<Text>();
			var sprite = o.GetComponent<SpriteRenderer>();
			if (image != null && image.enabled)
				Console.WriteLine("  " + o.name + ": image");
			if (text != null && text.enabled)
				Console.WriteLine("  " + o.name + ": text \"" + text.text + "\"");
			if (sprite != null && sprite.enabled)
			{
				var p = o.transform.position;
				var c = sprite.color;
				bool white = c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1;
				Console.WriteLine(FormattableString.Invariant($"  {o.name}: sprite at ({p.x:0.00}, {p.y:0.00})") + (white ? "" : FormattableString.Invariant($" colour ({c.r}, {c.g}, {c.b})")));
			}
		}
	}
}

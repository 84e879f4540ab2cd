using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the Player does, on a fresh PlayerPrefs file, and keeps what it prints.
public sealed class Game : IDisposable
{
	readonly string _prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	readonly TextWriter _console = Console.Out;
	readonly StringWriter _out = new StringWriter();
	public string Language = "English";

	public Game() { Console.SetOut(_out); }

	public Game Launch(string language = null)
	{
		Player.Launch(_prefs, language ?? Language);
		return this;
	}

	// A new install, through the intro, to Main with every slot built.
	public Game ToMain()
	{
		Launch().Run("wait 2.5");
		for (int i = 0; i < 7; i++) Run("click Bn_DialogNext", "wait 1.3");
		Run("wait 2");
		return this;
	}

	// Runs the commands and returns what they printed.
	public string Run(params string[] commands)
	{
		int _start = _out.GetStringBuilder().Length;
		foreach (string c in commands) Assert.True(Player.Command(c));
		return _out.ToString().Substring(_start);
	}

	public static GameObject Obj(string name)
	{
		return GameObject.Find(name) ?? Runtime._objects.First(o => o.name == name);
	}

	public static GameObject Child(string parent, string name)
	{
		return Obj(parent).transform._children.Select(t => t.gameObject).First(o => o.name == name);
	}

	public static string Text(string name) { return Obj(name).GetComponent<UILabel>().text; }

	public static string Text(string parent, string name) { return Child(parent, name).GetComponent<UILabel>().text; }

	// The language table that the game ships, read once.
	static readonly XElement _table = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "LanguageData.xml")).Root;

	public static string Table(string id, string language = "English")
	{
		return _table.Element(id).Attribute(language).Value;
	}

	public static float X(string name) { return Obj(name).transform.localPosition.x; }

	public static bool Clickable(string name) { return Obj(name).GetComponent<BoxCollider>().enabled; }

	public static bool Grey(string name) { return Obj(name).GetComponent<UISprite>().color.r < 1f; }

	public static long Gold { get { return SystemMgr._systemMgr._myGold; } }

	public void Dispose()
	{
		Console.SetOut(_console);
		File.Delete(_prefs);
		Assert.DoesNotContain("Error", _out.ToString());
	}
}

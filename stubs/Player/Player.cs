// Stand-in for the Unity player: builds the scenes, loads Login and plays the game from commands
// read on standard input, one frame (0.05 s of game time) after each command.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	public static void Main(string[] args)
	{
		int _language = Array.IndexOf(args, "--language");
		int _prefs = Array.IndexOf(args, "--prefs");
		Launch(_prefs < 0 ? "PlayerPrefs.txt" : args[_prefs + 1], _language < 0 ? "English" : args[_language + 1]);

		while (true)
		{
			if (!Console.IsInputRedirected) Console.Write("> ");
			// At the end of input it quits.
			if (!Command(Console.ReadLine() ?? "quit")) break;
		}
	}

	// A new launch of the game: fresh engine, the PlayerPrefs file, the system language, scene Login.
	public static void Launch(string prefs, string language)
	{
		Runtime.Reset();
		PlayerPrefs.Open(prefs);
		Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), language);
		Scenes.Register();
		Runtime.Load("Login");
		Runtime.Focus(true);
	}

	// Runs one command, then one frame; false once the game has quit.
	public static bool Command(string line)
	{
		string[] _words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (_words.Length == 0) return true;
		string _name = _words.Length > 1 ? _words[1] : null;
		switch (_words[0])
		{
			case "click":
				GameObject _button = Clickable(_name);
				if (_button == null) break;
				Runtime.Send(_button, "OnPress", true, true, false);
				Runtime.Send(_button, "OnPress", false, true, false);
				Runtime.Send(_button, "OnClick", null, false, false);
				Runtime.Send(_button, "OnMouseDown", null, false, false);
				break;
			case "hold":
				GameObject _held = Clickable(_name);
				if (_held == null) break;
				Runtime.Send(_held, "OnPress", true, true, false);
				Wait(_words[2]);
				Runtime.Send(_held, "OnPress", false, true, false);
				Runtime.Send(_held, "OnClick", null, false, false);
				break;
			case "wait":
				Wait(_words[1]);
				break;
			case "back":
				Runtime._escapeUp = true;
				break;
			case "focus":
				Runtime.Focus(_name == "on");
				break;
			case "send":
				GameObject _target = GameObject.Find(_name);
				if (_target == null)
				{
					Console.WriteLine("no active object " + _name);
					break;
				}
				object _value = null;
				if (_words.Length > 3) _value = Value(string.Join(" ", _words.Skip(3)));
				foreach (object _result in Runtime.Send(_target, _words[2], _value, _words.Length > 3, true)) Console.WriteLine(_result);
				break;
			case "show":
				// NAME: the active object of that name, else an inactive one.
				GameObject _shown = _name == null ? null : GameObject.Find(_name) ?? Runtime._objects.FirstOrDefault(o => o.name == _name);
				foreach (GameObject o in _name == null ? Runtime._objects.Where(o => o.transform.parent == null).ToList() : Enumerable.Repeat(_shown, _shown == null ? 0 : 1)) Show(o, "");
				break;
			case "quit":
				Runtime.Focus(false);
				return false;
			default:
				Console.WriteLine("commands: click NAME, hold NAME SECONDS, wait SECONDS, back, focus on|off, send NAME METHOD [VALUE], show [NAME], quit");
				return true;
		}
		Runtime.Frame();
		return true;
	}

	static GameObject Clickable(string name)
	{
		GameObject _button = GameObject.Find(name);
		BoxCollider _collider = _button == null ? null : _button.GetComponent<BoxCollider>();
		if (_collider != null && _collider.enabled) return _button;
		Console.WriteLine(name + " can't be clicked");
		return null;
	}

	static void Wait(string seconds)
	{
		int _frames = (int)Math.Round(double.Parse(seconds, CultureInfo.InvariantCulture) / Time.deltaTime);
		for (int i = 0; i < _frames; i++) Runtime.Frame();
	}

	static object Value(string text)
	{
		int _int;
		float _float;
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out _int)) return _int;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out _float)) return _float;
		return text;
	}

	// One object a line: name, (inactive), label text, sprite colour, (no click), position.
	static void Show(GameObject o, string indent)
	{
		string _line = indent + o.name;
		if (!o.activeSelf) _line += " (inactive)";
		UILabel _label = o.GetComponent<UILabel>();
		if (_label != null) _line += " \"" + _label.text.Replace("\n", "\\n") + "\"";
		UISprite _sprite = o.GetComponent<UISprite>();
		if (_sprite != null && (_sprite.color.r != 1f || _sprite.color.g != 1f || _sprite.color.b != 1f)) _line += " color" + _sprite.color;
		BoxCollider _collider = o.GetComponent<BoxCollider>();
		if (_collider != null && !_collider.enabled) _line += " (no click)";
		Vector3 _position = o.transform.localPosition;
		if (_position.x != 0f || _position.y != 0f || _position.z != 0f) _line += " at " + _position;
		Console.WriteLine(_line);
		foreach (Transform child in o.transform._children) Show(child.gameObject, indent + "  ");
	}
}

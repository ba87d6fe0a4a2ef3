// The host's part of Unity: opens the build's first scene, runs the frame loop, and plays the
// player's and the phone's part from commands read one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

bool building = false;
Engine.scenes = Scenes.Build;
Engine.loader = name =>
{
	building = true;
	Scenes.Load(name);
	building = false;
	Console.WriteLine("scene " + name);
};
Engine.onActiveChanged = o =>
{
	if (!building) Console.WriteLine($"[{Time.time:0.00}] {o.name} {(o.activeSelf ? "on" : "off")}");
};
PlayerPrefs.Load("PlayerPrefs.txt");
Application.LoadLevel("Main_Menu");
Engine.Run(0.04f); // a frame that loads the scene, then its first frame

string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	try
	{
		switch (words[0])
		{
			case "click": Click(words[1], words.Length > 2 ? int.Parse(words[2]) : (int?)null); break;
			case "key": Input.Press(Key(words[1])); break;
			case "hold": Input.Hold(Key(words[1])); break;
			case "release": Input.Release(Key(words[1])); break;
			case "enter": Engine.Enter(Find(words[1]), Find(words[2])); break;
			case "exit": Engine.Exit(Find(words[1]), Find(words[2])); break;
			case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); continue;
			case "show": var shown = Find(words[1]).transform; Console.WriteLine($"{words[1]} at {shown.position}, angles {shown.eulerAngles}"); continue;
			case "pause": SendToAll("OnApplicationPause", true); break;
			case "unpause": SendToAll("OnApplicationPause", false); break;
			default: Console.WriteLine("unknown command: " + words[0]); continue;
		}
		Engine.Step();
	}
	catch (Exception e)
	{
		Console.WriteLine("? " + e.Message);
	}
}
SendToAll("OnApplicationQuit", null);

// A UI button: the public method of that name on the scene's script that has it.
static void Click(string method, int? number)
{
	var script = Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().GetMethod(method) != null)
		?? throw new ArgumentException("no script has " + method);
	script.GetType().GetMethod(method).Invoke(script, number == null ? null : new object[] { number.Value });
}

static string Key(string name) => Enum.TryParse(name, true, out KeyCode key) ? Input.Name(key) : name.ToLowerInvariant();

static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no live object " + name);

static void SendToAll(string message, object value)
{
	foreach (var o in Engine.objects.ToList()) o.SendMessage(message, value);
}

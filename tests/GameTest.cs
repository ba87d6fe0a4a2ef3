using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TorlaRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from no scene, empty PlayerPrefs and an unpaid store, with the example's scenes.</summary>
public abstract class GameTest
{
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		AndroidInAppPurchases.boughtInTests.Clear();
		Console.SetOut(log);
		Engine.scenes = Scenes.Build;
		Engine.loader = Scenes.Load;
	}

	/// <summary>Loads the scene and runs its first frame.</summary>
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Step();
	}

	protected static void Run(float seconds) => Engine.Run(seconds);
	protected static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);
	protected static bool On(string name) => Obj(name).activeSelf;
	protected static T Script<T>() => Engine.objects.Select(o => o.GetComponent<T>()).First(s => s != null);
	protected static Menus_Script_Handler Menu => Script<Menus_Script_Handler>();
	protected static Gameplay_Script_Handler Game => Script<Gameplay_Script_Handler>();
	protected static string ObjectiveText => Obj("ObjectiveText").GetComponent<Text>().text;
	protected static bool Open(GameObject level) => level.GetComponent<Button>().interactable && level.GetComponent<Image>().color.a == 1;
	protected static bool Paused => Time.timeScale < 0.001f;

	/// <summary>Runs the game to the moment, that many seconds from now, when the object turns on or off: it must not do so before.</summary>
	protected static void Expect(string name, bool on, float seconds)
	{
		Run(seconds - 0.1f);
		Assert.NotEqual(on, On(name));
		Run(0.2f);
		Assert.Equal(on, On(name));
	}

	/// <summary>How often the text was printed.</summary>
	protected int Count(string text) => Regex.Matches(log.ToString(), Regex.Escape(text)).Count;
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game: registers the scenes, loads scene 0, then reads commands from
/// standard input, one a line, and runs one frame after each, until the input ends or the game
/// quits.
///   OBJECT METHOD [ARG]  calls that public method of a behaviour on the active object, as a UI
///                        button or the on-screen controls do
///   key Escape           the back key
///   wait SECONDS         runs that many seconds of frames
///   enter OBJECT OTHER   OBJECT meets OTHER's trigger
///   show                 the scene, time scale, volume, saved prefs, ads on screen, active objects
///   show OBJECT          whether OBJECT is active, and its components' public fields and properties
/// </summary>
public static class Host
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>Runs one command, then one frame, or that many seconds of frames for wait.</summary>
	public static void Run(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		int frames = 1;
		try
		{
			if (words[0] == "key")
				Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
			else if (words[0] == "wait")
				frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.frameLength);
			else if (words[0] == "enter")
				Engine.Trigger(Active(words[1]), Active(words[2]).GetComponent<Collider>());
			else if (words[0] == "show" && words.Length > 1)
				ShowObject(words[1]);
			else if (words[0] == "show")
				Show();
			else
				Click(Active(words[0]), words[1], words.Length > 2 ? words[2] : null);
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException || e is InvalidCastException)
		{
			Console.WriteLine("? " + e.Message);
		}
		for (int i = 0; i < frames && !Engine.quit; i++)
			Engine.Frame();
	}

	static GameObject Active(string name)
	{
		GameObject o = GameObject.Find(name);
		if (o == null)
			throw new ArgumentException("no active object " + name);
		return o;
	}

	/// <summary>
	/// A button named after the method it calls can't be pressed while it is hidden or not
	/// interactable.
	/// </summary>
	static void Click(GameObject target, string method, string arg)
	{
		Button button = Engine.objects.FirstOrDefault(o => o.name == method)?.GetComponent<Button>();
		if (button != null && !(button.interactable && button.gameObject.activeInHierarchy))
			throw new InvalidOperationException(method + " can't be pressed");
		foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
			if (m == null)
				continue;
			ParameterInfo[] parameters = m.GetParameters();
			object[] args = parameters.Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			Engine.Send(b, method, args);
			return;
		}
		throw new ArgumentException("no public method " + method + " on " + target.name);
	}

	static void Show()
	{
		AdsManager ads = AdsManager.Instance;
		Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", timeScale " + Format(Time.timeScale) + ", volume " + Format(AudioListener.volume));
		Console.WriteLine("saved: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("ads: banner " + (ads.bannerShown ? "shown" : "hidden") + ", native " + string.Join(" ", ads.nativeAds.Where(n => n.Value.shown).Select(n => n.Key))
			+ ", last full-screen " + (ads.lastFullScreenAd ?? "none"));
		Console.WriteLine("active: " + string.Join(", ", Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
	}

	static void ShowObject(string name)
	{
		GameObject o = GameObject.Find(name) ?? Engine.objects.FirstOrDefault(x => x.name == name);
		if (o == null)
			throw new ArgumentException("no object " + name);
		Console.WriteLine(name + (o.activeInHierarchy ? " active" : o.activeSelf ? " inactive (a parent is inactive)" : " inactive"));
		const BindingFlags members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		foreach (Component c in o.GetComponents<Component>())
		{
			List<string> values = new List<string>();
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				values.AddRange(t.GetFields(members).Select(f => f.Name + "=" + Format(f.GetValue(f.IsStatic ? null : c))));
				values.AddRange(t.GetProperties(members).Select(p => p.Name + "=" + Format(p.GetValue(c))));
			}
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	static string Format(object value)
	{
		if (value is UnityEngine.Object o)
			return o == null ? "null" : o.name;
		if (value == null)
			return "null";
		if (value is string s)
			return "\"" + s + "\"";
		if (value is IEnumerable list)
			return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}

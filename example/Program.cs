// The host's program: loads "splash", then plays the commands read from standard input until it ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load("splash");
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	/// <summary>One line of the player's input: wait, click, drag, key or show.</summary>
	public static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		if (words[0] == "wait" && words.Length == 2 && Number(words[1], out float seconds)) Engine.Run(seconds);
		else if (words[0] == "click" && words.Length == 2 && words[1].Contains('.'))
		{
			// A frame first, so a scene just loaded has started before its button is pressed.
			Engine.Frame();
			Click(words[1]);
		}
		else if (words[0] == "drag" && words.Length == 4 && Number(words[2], out float x) && Number(words[3], out float y)) Drag(words[1], x, y);
		else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
		{
			Engine.Hold(key);
			Engine.Frame();
		}
		else if (words[0] == "show" && words.Length == 2) Show(words[1]);
		else Console.WriteLine("not understood: " + line);
	}

	static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

	/// <summary>A button's OnClick as the scene wires it: the method on the active component of that type.</summary>
	static void Click(string typeAndMethod)
	{
		var names = typeAndMethod.Split('.');
		string typeName = names[0], methodName = names[1];
		var target = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == typeName);
		var method = target?.GetType().GetMethod(methodName, Type.EmptyTypes);
		if (method == null) Console.WriteLine("nothing to click: " + typeAndMethod);
		else method.Invoke(target, null);
	}

	/// <summary>Presses on the object, moves the pointer to world x, y over a few frames, releases.</summary>
	static void Drag(string name, float x, float y)
	{
		var target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("no active object named " + name);
			return;
		}
		Vector3 start = target.transform.position;
		Engine.Press(target);
		Engine.Frame();
		const int steps = 6;
		for (int i = 1; i <= steps; i++)
		{
			Engine.Point(x + (start.x - x) * (steps - i) / steps, y + (start.y - y) * (steps - i) / steps);
			Engine.Frame();
		}
		Engine.Release();
		Engine.Frame();
	}

	static void Show(string name)
	{
		var shown = GameObject.Find(name);
		if (shown == null)
		{
			Console.WriteLine("no active object named " + name);
			return;
		}
		var t = shown.transform;
		var sprite = shown.GetComponent<tk2dSprite>();
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"{0} active pos({1:0.00},{2:0.00}) scale({3:0.##},{4:0.##}) rotz {5:0.#} collider {6} renderer {7} alpha {8} sprite {9} drag {10} playing {11}{12}",
			name, t.position.x, t.position.y, t.localScale.x, t.localScale.y, t.eulerAngles.z,
			OnOff(shown.GetComponent<BoxCollider>()), OnOff(shown.GetComponent<MeshRenderer>()),
			sprite == null ? "-" : sprite.color.a.ToString("0.00", CultureInfo.InvariantCulture), sprite?.spriteName ?? "-",
			shown.GetComponent<Drag>() == null ? "no" : "yes", shown.GetComponents<Playback>().Any(p => p.isPlaying) ? "yes" : "no",
			shown.GetComponent<Image>() == null ? "" : string.Format(CultureInfo.InvariantCulture, " fill {0:0.00}", shown.GetComponent<Image>().fillAmount)));
	}

	static string OnOff(Behaviour part) => part == null ? "-" : part.enabled ? "on" : "off";
}

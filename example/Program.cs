// The start: it does the host's part, as Unity would: builds the scenes, runs frames and hands over the player's input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		SceneManager.LoadScene("0_Main");
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			try
			{
				Do(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("Can't use \"" + line + "\": " + e.Message);
			}
		}
	}

	static void Do(string[] words)
	{
		if (words[0] == "wait")
			Scenes.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (words[0] == "key")
			Input.Press(Enum.Parse<KeyCode>(words[1]));
		else if (words[0] == "move")
			Named(words[1]).transform.position = (Vector3)Parse(words[2] + "," + words[3], typeof(Vector3));
		else if (words[0] == "show")
			Show(words[1]);
		else
		{
			// Type.Method args: as a button or the game's own code would call it.
			string[] name = words[0].Split('.');
			object target = Find(name[0]);
			MethodInfo method = target.GetType().GetMethod(name[1]) ?? throw new ArgumentException("no public method " + words[0]);
			object[] args = method.GetParameters().Select((p, i) => Parse(words[i + 1], p.ParameterType)).ToArray();
			object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (method.ReturnType != typeof(void))
				Console.WriteLine("  = " + result);
		}
	}

	static Type TypeNamed(string name) => typeof(ObjetManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == name);

	// The scene's active object of that type, or the class's own instance when it is no component.
	static object Find(string typeName)
	{
		Type type = TypeNamed(typeName) ?? throw new ArgumentException("no type " + typeName);
		return Object.FindObjectOfType(type) ?? type.GetField("instance")?.GetValue(null) ?? throw new ArgumentException("no active " + typeName);
	}

	static GameObject Named(string name) =>
		Object.FindObjectsOfType<Transform>(true).FirstOrDefault(t => t.gameObject.name == name)?.gameObject ?? throw new ArgumentException("no object " + name);

	static object Parse(string text, Type type)
	{
		if (type != typeof(Vector3))
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		float[] v = text.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
	}

	// As an inspector shows them: the public fields of a type's object, or of each component of a named object.
	static void Show(string name)
	{
		object[] shown;
		if (TypeNamed(name) != null)
			shown = new[] { Find(name) };
		else
		{
			GameObject named = Named(name);
			Console.WriteLine("  " + named);
			shown = named.GetComponents<Component>();
		}
		foreach (object o in shown)
		{
			Console.WriteLine("  " + o.GetType().Name + ": " + o);
			foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				Console.WriteLine("    " + f.Name + " = " + Text(f.GetValue(o)));
		}
	}

	static string Text(object value) =>
		value is IEnumerable list && !(value is string) ? "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]" : value?.ToString() ?? "null";
}

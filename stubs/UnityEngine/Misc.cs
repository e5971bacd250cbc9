// Stand-in for Unity's input, time, saved settings, random numbers, log, application and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		static KeyCode pressed, down;

		// The start presses a key; it is down during the next frame only.
		public static void Press(KeyCode key) => pressed = key;

		internal static void NextFrame()
		{
			down = pressed;
			pressed = KeyCode.None;
		}

		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == down;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Application
	{
		public static bool hasQuit;

		public static void Quit()
		{
			hasQuit = true;
			Debug.Log("Application quit");
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The start gives a builder for each scene by name, since scene files are not here.
		public static Dictionary<string, Action> builders = new();

		public static void LoadScene(string sceneName)
		{
			Host.Clear();
			Host.loading = true;
			builders[sceneName]();
			Host.loading = false;
			Host.Wake();
			Debug.Log("Scene " + sceneName + " loaded");
		}
	}
}

using UnityEngine;


namespace RenriTia.ObjectPool
{
	/// <summary>
	/// A class responsible for managing a Singleton pattern.
	/// </summary>
	/// <typeparam name="T">All classes that use this one (CAN use this one).</typeparam>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T _instance;

		public static T Instance
		{
			get
			{
				// Unity's == also treats a destroyed instance as null, so this searches the scene
				// again then. If nothing is found, it warns and returns null.
				if (_instance == null)
				{
					_instance = FindObjectOfType<T>();
					if (_instance == null)
					{
						Debug.LogWarning("There's no active " + typeof(T) + " in this scene.");
					}
				}
				return _instance;
			}
		}
	}
}

using UnityEngine;
using System.Collections.Generic;

namespace RenriTia.ObjectPool
{
	/// <summary>
	/// Keeps pooled objects hidden under this object, by item name.
	/// </summary>
	public class ObjectPool : Singleton<ObjectPool>
	{
		private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

		public void PushToPool(string itemName, GameObject item)
		{
			item.SetActive(false);
			item.transform.SetParent(transform);
			if (!pool.ContainsKey(itemName))
			{
				pool[itemName] = new List<GameObject>();
			}
			pool[itemName].Add(item);
		}
	}
}

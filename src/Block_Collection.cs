/*
 * Keeps new block numbers, counted by newBlockCount, behind the instance that Awake sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class Block_Collection : MonoBehaviour {

	public static Block_Collection instance;
	public List<int> newBlockList = new List<int>();

	public int newBlockCount {
		get { return newBlockList.Count; }
	}

	void Awake(){
		instance = this;
	}
}

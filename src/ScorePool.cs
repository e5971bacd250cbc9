/*
 * Pool of UI score text popups: Start prefills poolCount inactive copies under this object,
 * PopEffectFromPool takes the first one (creating one if empty) and starts it, and
 * PushEffectToPool returns it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScorePool : MonoBehaviour {

	public GameObject ScoreEffect;
	public int poolCount;
	private List<GameObject> ScoreEffectPool = new List<GameObject>();

	public Camera camera;


	// Use this for initialization
	void Start () {
		InitPool ();
	}

	public void PopEffectFromPool(Vector3 position, int Score){

		if (ScoreEffectPool.Count == 0) {

			ScoreEffectPool.Add (CreateItem ());
		}

		GameObject go = ScoreEffectPool [0];
		ScoreEffectPool.RemoveAt (0);
		go.SetActive (true);
		// The world position becomes screen pixels because the popup is a UI Text.
		go.transform.position = camera.WorldToScreenPoint(position);
		go.GetComponent<ScoreTextEffect> ().EffectStart (Score);
	}

	public void PushEffectToPool(GameObject item){

		item.transform.SetParent (transform);
		item.SetActive (false);
		ScoreEffectPool.Add (item);
	}

	GameObject CreateItem(){

		GameObject newItem = Instantiate (this.ScoreEffect);
		newItem.transform.SetParent (transform);
		newItem.SetActive (false);

		return newItem;
	}

	void InitPool(){
	
		for (int i = 0; i < poolCount; i++) {
			
			ScoreEffectPool.Add (CreateItem ());


		}

	}

}

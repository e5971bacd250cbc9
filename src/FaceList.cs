/*
 * Holds the face sprites behind the instance that Awake sets.
 */
using UnityEngine;

public class FaceList : MonoBehaviour {

	public static FaceList instance;
	public Sprite[] NomalFace;

	void Awake(){
		instance = this;
	}
}

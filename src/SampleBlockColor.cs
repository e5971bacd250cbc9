/*
 * Paints this block's Foreward, Backward and Face children with the current color and its face;
 * Start applies it, and LineControl calls SetBlockColor again to match a new color.
 */
using UnityEngine;

public class SampleBlockColor : MonoBehaviour {

	int blockColor;

	void Start () {
		SetBlockColor ();
	}

	public void SetBlockColor(){
		blockColor = ColorManager.NowColor;

		gameObject.transform.FindChild ("Foreward").GetComponent<SpriteRenderer> ().color = ColorManager.instance.ColorList[blockColor].color_L;
		gameObject.transform.FindChild ("Backward").GetComponent<SpriteRenderer> ().color = ColorManager.instance.ColorList[blockColor].color_D;
		gameObject.transform.FindChild ("Face").GetComponent<SpriteRenderer> ().sprite = FaceList.instance.NomalFace[blockColor];
	}
}

/*
 * Sprite score popup: colors itself, shows ScoreImage[ScoreImageNum], then drifts down while
 * fading out over half a second before returning itself to the ObjectPool under poolItemName.
 */
using UnityEngine;
using System.Collections;
using RenriTia.ObjectPool;

public class ScoreEffect : MonoBehaviour {

	private int ImageColor;
	public int ScoreImageNum;
	public Sprite[] ScoreImage = new Sprite[11];

	public string poolItemName = "ScoreEffect";

	public void EffectStart(){

		ImageColor = ColorManager.NowColor;

		//이미지에 담기
		GetComponent<SpriteRenderer>().color = ColorManager.instance.ColorList [ImageColor].color_L;
		GetComponent<SpriteRenderer>().sprite = ScoreImage[ScoreImageNum];

		//알파 변경
		Hashtable Alpha = new Hashtable();
		Alpha.Add ("alpha", 0);
		Alpha.Add ("time", 0.5f);
		Alpha.Add("oncomplete","DestroyScoreImage");

		//y축 변경
		Hashtable Y = new Hashtable();

		Y.Add ("y", -0.5f);
		Y.Add ("speed", 0.5f);

		//업데이트
		iTween.MoveBy (gameObject, Y);
		iTween.FadeTo (gameObject, Alpha);
	}

	void DestroyScoreImage(){
		// Alpha is restored to 1 before pooling so a reused popup starts visible.
		iTween.FadeUpdate (gameObject, 1, 0);
		iTween.Init (gameObject);
		Singleton<ObjectPool>.Instance.PushToPool(poolItemName, gameObject);
	}
}

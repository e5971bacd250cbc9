/*
 * UI text popup reading +score in the current dark color; DestroyScoreImage resets its animation
 * and returns it to the ScorePool on its parent.
 */
using UnityEngine;

public class ScoreTextEffect : MonoBehaviour {

	private int ImageColor;
	private Animator anim;
	
	public Camera camera;

	void Awake(){
		anim = GetComponent<Animator>();
	}
	
	public void EffectStart(int Score){
		
		anim.Play ("ScoreEffect");
		
		ImageColor = ColorManager.NowColor;
		GetComponent<UnityEngine.UI.Text>().color = ColorManager.instance.ColorList[ImageColor].color_D;
		GetComponent<UnityEngine.UI.Text>().text = "+" + Score + " ";

	}
	public void DestroyScoreImage(){
		
		anim.Play ("ScoreEffectDefalt");
		transform.parent.GetComponent<ScorePool> ().PushEffectToPool (gameObject);
	}
}

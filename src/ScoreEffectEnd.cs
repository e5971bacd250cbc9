/*
 * When the animator state exits, hands the popup back to its pool through
 * ScoreTextEffect.DestroyScoreImage.
 */
using UnityEngine;

public class ScoreEffectEnd : StateMachineBehaviour {

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.gameObject.GetComponent<ScoreTextEffect> ().DestroyScoreImage ();
	}

}

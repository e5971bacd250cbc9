using UnityEngine;

/// <summary>
/// Animator state behaviour; it acts only when attached to the info page's closing state.
/// </summary>
public class InfoPage_Off : StateMachineBehaviour {

	//InfoPage가 꺼질 때 Image 바뀌기
	 public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
		// Runs on state exit, after the closing animation has finished.
		NewCollectionPage.instance.GetEventFormAnim ();
    }
}

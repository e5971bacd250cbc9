/*
 * Forwards a score popup request to the ScorePool on ObjetManager's score effect pool.
 */
using UnityEngine;

public class MakeScoreEffect : MonoBehaviour {


	public void MakeScore(Vector3 position,int Score){
		
		ObjetManager.instance.ScoreEffectPool.GetComponent<ScorePool> ().PopEffectFromPool (position, Score);
	}
}

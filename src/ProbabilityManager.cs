/*
 * Returns a block number in 1..20 drawn from a window that climbs with ScoreRank.Rank.
 */
using UnityEngine;

public class ProbabilityManager : MonoBehaviour {

	public static ProbabilityManager instance;
	public int BlockNum;
	public int firstBlockCount;

	void Awake(){
		instance = this;
	}

	public int ProbCarculation(){
		int prob;
		int returnValue = 0;
		int count = 0;

		if (ScoreRank.instance.Rank > 510) {
			count = (ScoreRank.instance.Rank - 510) / 600 + 1;
		}
		
		// Rank 1200 and BlockNum 10 give count 690 / 600 + 1 = 2, so prob is drawn from 121 up to
		// 127 exclusive; 124 maps to 4, and a multiple of 20 maps to 20.
		prob = Random.Range ((ScoreRank.instance.Rank/BlockNum)+1, (ScoreRank.instance.Rank/BlockNum)+5+count);

		if (prob % 20 == 0) {
			returnValue = 20;
		} else
			returnValue = prob % 20;

		return returnValue;
	}
}

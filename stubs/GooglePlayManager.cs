// Stand-in for the Google Play Games achievements and leaderboard service (a sign-in service, not rebuilt):
// each call logs what it would report, and nothing is sent.
using UnityEngine;

public class GooglePlayManager : MonoBehaviour {

	public static GooglePlayManager instance;

	void Awake(){
		instance = this;
	}

	public void Unlock_perfect_perfect_perfect(int count){
		Debug.Log ("Google Play: achievement perfect_perfect_perfect +" + count);
	}

	public void Unlock_the_great_gatsby(int money){
		Debug.Log ("Google Play: achievement the_great_gatsby +" + money);
	}

	public void UnlockScoreAchievement(int bestScore){
		Debug.Log ("Google Play: score achievement for " + bestScore);
	}

	public void ReportScore(int score){
		Debug.Log ("Google Play: leaderboard score " + score);
	}
}

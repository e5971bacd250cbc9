/*
 * Holds score, rank and bests plus a bonus bar whose HP drains each frame unless isHPCanDown is
 * false. BestScore is read from PlayerPrefs in Awake and written by SaveBest only when this run
 * beat the stored value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreRank : MonoBehaviour {

	public static ScoreRank instance;

	public int Rank;
	public int BestRank;
	public int PreBestRank;
	public int Score;
	public int BestScore;
	public int PreBestScore;
	public int PerfectScore;
	public int PlusScore;
	public int BounceBonus;
	public int BonusMult;

	public float BonusBarHP;
	public float BonusBarHPUI;
	public float BonusPlusSpeed;
	public float BonusDefaltSpeed;

	public bool isHPCanDown = true;

	void Awake(){
		instance = this;
		Rank = 0;
		Score = 0;
		GetBest ();
		SetPreBest ();
	}

	void Update(){
		if (BestScore < Score) {
			BestScore = Score;
		}

		if (BestRank < Rank) {
			BestRank = Rank;
		}

		if (isHPCanDown == false) {
			return;
		}
		BonusControl ();
	}

	public void SetPreBest(){
		PreBestScore = PlayerPrefs.GetInt ("BestScore");
	}

	public void GetBest(){
		BestScore = PlayerPrefs.GetInt ("BestScore");
	}

	public void SaveBest(){
		if (PreBestScore < Score) {
			PlayerPrefs.SetInt ("BestScore", BestScore);
			GooglePlayManager.instance.UnlockScoreAchievement (PlayerPrefs.GetInt("BestScore"));
		}
		GooglePlayManager.instance.ReportScore (Score);
	}

	void ResetBest(){
		PlayerPrefs.SetInt ("BestScore", 0);
	}

	public void BonusControl()
	{
		if (BonusBarHP > 0) {
			// Drain speeds up with the multiplier, so higher bonuses fall faster.
			BonusBarHP -= (BonusDefaltSpeed + BonusMult) * Time.deltaTime;
		}
		if (BonusBarHP < 0) {
			BonusBarHP = 0;
		}
		
		// Each 100 HP is one multiplier level: HP 250 gives BonusMult 3 and a bar showing 50.
		BonusBarHPUI = BonusBarHP % 100;
		
		BonusMult = ((int)BonusBarHP / 100) + 1;
	}
	
	public void PlusBonusHP(int combo)
	{
		BonusBarHP += BonusPlusSpeed * combo;
	}
}

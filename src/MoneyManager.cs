/*
 * Keeps the coin total in the PlayerPrefs key money and shows it with thousands separators;
 * AddMoney adds earnMoney and subtractMoney charges ContinueCost.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyManager : MonoBehaviour {


	public static MoneyManager instance;
	public Text MoneyBarText;
	public int money;
	public int earnMoney;

	public int ContinueCost;

	void Awake(){
		instance = this;
		LoadMoney ();

		ContinueCost = 1000;
	}

	public void LoadMoney(){
		money = PlayerPrefs.GetInt ("money");
		MoneyBarText.text = string.Format ("{0:n0}",money);
	}

	public void SaveMoney(){
		PlayerPrefs.SetInt ("money",money);
	}

	public void AddMoney(){
		money += earnMoney;
		SaveMoney ();
		MoneyBarText.text = string.Format ("{0:n0}",money);
		GooglePlayManager.instance.Unlock_the_great_gatsby (earnMoney);
	}

	public void subtractMoney(){

		// Paying never drives money below zero: with 700 coins and cost 1000, money becomes 0.
		if (money >= ContinueCost) {
			money -= ContinueCost;
		} else
			money = 0;
	
			
		SaveMoney ();
		MoneyBarText.text = string.Format ("{0:n0}",money);
	}

	public void SetContinueCost(){
		// Each call doubles the cost: 1000, 2000, 4000.
		ContinueCost *= 2;
	}

}

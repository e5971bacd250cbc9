using UnityEngine;

public class GameMaster : MonoBehaviour {

	public static GameMaster instance;

	void Awake(){
		instance = this;
	}

	void Update(){
		// The game scene's back key: the states read here are set by its pages.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GameStateManager.instance.PushEscape ();
		}
	}

	public void ContinueGame(bool isFree){
		if (!isFree) {
			MoneyManager.instance.subtractMoney ();
			MoneyManager.instance.SetContinueCost ();
		}
		ObjetManager.instance.Ball.GetComponent<BallControl> ().IsClickAble = true;
	}
}

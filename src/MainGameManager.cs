/*
 * Main menu controller: marks the game state as main page, closes the settings panel, forwards
 * Escape to GameStateManager, and switches scenes after setting the matching state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainGameManager : MonoBehaviour {
	
	public static MainGameManager instance;

	public Animator settingAnim;

	void Awake(){
		instance = this;
		GameStateManager.instance.nowGameState = GameStateManager.GamseState.mainPage;
	}

	void Start () {
		settingAnim.Play ("Setting_CloseIdle");
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GameStateManager.instance.PushEscape ();
		}
	}

	public void NewGame(){
		GameStateManager.instance.nowGameState = GameStateManager.GamseState.gamePage;

		// The state is set before loading so the next scene starts in it.
		SceneManager.LoadScene ("1_GamePlay");
	}

	public void OpenCollection(){
		GameStateManager.instance.nowGameState = GameStateManager.GamseState.collectionPage;
		
		SceneManager.LoadScene ("2_Collection");
	}

	public void QuitAllGame(){
		
		Application.Quit ();
	}
}

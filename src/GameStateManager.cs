using UnityEngine;

/// <summary>
/// A plain class, so the state outlives scene loads; the back key acts by it.
/// </summary>
public class GameStateManager {

	public static GameStateManager instance = new GameStateManager ();

	public enum GamseState { mainPage, gamePage, collectionPage, newCollectionPage, ContinuePage, gameOver }

	public GamseState nowGameState;

	public void PushEscape(){
		switch (nowGameState) {
		case GamseState.mainPage:
			MainGameManager.instance.QuitAllGame ();
			break;
		case GamseState.gamePage:
			PausePage.instance.OpenPausePage ();
			break;
		case GamseState.ContinuePage:
			ContinuePage.instance.No ();
			break;
		case GamseState.newCollectionPage:
			NewCollectionPage.instance.CloseNewCollection ();
			break;
		}
	}
}

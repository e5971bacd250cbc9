/*
 * Shows and hides the pause and settings panels with animations; the pause button is disabled
 * while the page is open so it cannot be pressed again.
 */
using UnityEngine;

public class PausePage : MonoBehaviour {

	public GameObject pausepage;
	public GameObject Settings;
	public UnityEngine.UI.Button PauseButton;
	public Animator PausePageAnim;
	public Animator SettingsAnim;

	public static PausePage instance;

	void Awake(){
		instance = this;
		pausepage.SetActive (false);
		Settings.SetActive (false);
	}

	public void OpenPausePage(){
		
		pausepage.SetActive (true);
		Settings.SetActive (true);
		PauseButton.interactable = false;
		PausePageAnim.Play ("Start");
		SettingsAnim.Play ("Setting_On");
	}

	public void ClosePausePage(){
		// The panels stay active here; only the End and Setting_Off animations play.
		PausePageAnim.Play ("End");
		SettingsAnim.Play ("Setting_Off");
		PauseButton.interactable = true;
	}
		
}

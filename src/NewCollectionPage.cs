/*
 * Pages through newly collected blocks one at a time. OpenNewCollection sorts Block_Collection's
 * newBlockList and shows page 1 or a no-block panel. NextPage and PrePage move NowPageCount and
 * play an exit animation; the block art is then redrawn by GetEventFormAnim, which InfoPage_Off
 * calls when an animator state exits.
 */
using UnityEngine;

public class NewCollectionPage : MonoBehaviour {

	public static NewCollectionPage instance;
	public GameObject newCollocetionPage;
	public GameObject blockUI;
	public UnityEngine.UI.Image face;
	public UnityEngine.UI.Image front;
	public UnityEngine.UI.Image Back;
	public UnityEngine.UI.Text blockname;

	public GameObject NoBlock;
	public UnityEngine.UI.Text pageCount;
	public GameObject buttonLeft;
	public GameObject buttonRight;

	/// <summary>
	/// One-based page number; page n shows newBlockList[n - 1].
	/// </summary>
	public int NowPageCount;

	void Awake(){
		instance = this;
	}

	void Start()
	{
		newCollocetionPage.SetActive (false);
	}

	public void OpenNewCollection(){
		
		SoundManager.instance.PlaySelectSound ();
		GameStateManager.instance.nowGameState = GameStateManager.GamseState.newCollectionPage;
		// Sorted so pages run in ascending block index order.
		Block_Collection.instance.newBlockList.Sort ();
		NowPageCount = 1;
		newCollocetionPage.SetActive(true);
		SetSideButton ();

		if (Block_Collection.instance.newBlockCount >= 1) {
			NoBlock.SetActive (false);
			blockUI.SetActive (true);
			SetBlockUI (Block_Collection.instance.newBlockList [0]);
			SetCountPage ();
		} else {
			NoBlock.SetActive (true);
			blockUI.SetActive (false);
			pageCount.text = string.Format ("{0} / {1}",0,0);
		}

		newCollocetionPage.GetComponent<Animator> ().Play ("CollectionPage_On");
	}

	public void CloseNewCollection(){
		SoundManager.instance.PlaySelectSound ();
		GameStateManager.instance.nowGameState = GameStateManager.GamseState.gameOver;
		newCollocetionPage.GetComponent<Animator> ().Play ("CollectionPage_Off");
	}

	public void NextPage(){
		NowPageCount++;
		SetSideButton ();
		blockUI.GetComponent<Animator> ().Play ("C_BlockNext_Off");
		SetCountPage ();
		SoundManager.instance.PlaySelectSound ();
	}

	public void PrePage(){
		NowPageCount--;
		SetSideButton ();
		blockUI.GetComponent<Animator> ().Play ("C_BlockNext_Off");
		SetCountPage ();
		SoundManager.instance.PlaySelectSound ();
	}

	void SetSideButton(){

		// The right arrow shows only while pages remain: with 3 new blocks, page 3 hides it; the
		// left arrow hides on page 1.
		if (NowPageCount < Block_Collection.instance.newBlockCount) {
			buttonRight.SetActive (true);
		} else
			buttonRight.SetActive (false);

		if (NowPageCount > 1) {
			buttonLeft.SetActive (true);
		} else
			buttonLeft.SetActive (false);
	}

	public void SetBlockUI(int blockColor){
		front.color = ColorManager.instance.ColorList [blockColor].color_L;
		Back.color = ColorManager.instance.ColorList [blockColor].color_D;
		// The same index selects both colors, the face sprite and the name.
		face.sprite = FaceList.instance.NomalFace [blockColor];
		blockname.text = ColorManager.instance.ColorList [blockColor].Name;
	}

	public void GetEventFormAnim(){
		// Converts the one-based page to a list index.
		SetBlockUI (Block_Collection.instance.newBlockList [NowPageCount-1]);
	}

	public void SetCountPage(){
		pageCount.text = string.Format ("{0} / {1}",NowPageCount,Block_Collection.instance.newBlockCount);
	}
}

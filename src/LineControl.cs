/*
 * Runs a stack of alternating line prefabs that iTween moves down in steps of blockY. Start builds
 * LineNum lines, lifts the stack StartDownLineNum rows, then eases it back and enables ball clicks
 * in NowStart. destroyLine recycles the lowest line to the top and raises LineSpeed. When the
 * first listed line is above y 11.5 after start, PerfectGame awards a bonus, locks clicks and HP
 * drain, and eases down PecfectDownLineNum rows before SetPerfectGameF restores them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LineControl : MonoBehaviour {

	public float LineSpeed;
	public float MinLineSpeed;
	public float MaxLineSpeed_M;
	public float plusLineSpeed;

	public List<GameObject> LineList = new List<GameObject>();
	public float MaxLineSpeed;
	public float plusLineSpeed_M;
	public GameObject[] Line;
	public int LineNum;
	public int PecfectDownLineNum;
	public int StartDownLineNum;

	/// <summary>
	/// Height of one row; every placement and move below is a multiple of it.
	/// </summary>
	private float blockY = 1.56f;
	private float y;
	private int LR;
	private bool IsPerfect;
	private bool IsStart;


	void initLineControl(){
		
		initLine ();
		IsPerfect = false;
		IsStart = false;
		// This lift is undone by StartDownLine's MoveBy of the same number of rows, so the stack
		// settles at its resting place.
		gameObject.transform.position = new Vector3 (0, blockY * StartDownLineNum, 0);
	}

	void Start () {
		initLineControl ();
		SetOneBlockColor_ToNowColor ();
		StartDownLine ();
	}

	void StartDownLine(){

		ObjetManager.instance.Ball.GetComponent<BallControl> ().IsClickAble = false;
		Hashtable StartDownLineTable = new Hashtable ();
		StartDownLineTable.Add ("delay", 0.1f);
		StartDownLineTable.Add ("y", StartDownLineNum * -blockY);
		StartDownLineTable.Add ("speed", 10f);
		StartDownLineTable.Add ("easetype", iTween.EaseType.easeInOutBack);
		// iTween calls NowStart on this object by name when the move ends; clicks stay off until
		// then.
		StartDownLineTable.Add ("oncomplete", "NowStart");
		iTween.MoveBy (gameObject, StartDownLineTable);
	}

	void NowStart(){

		IsStart = true;
		ObjetManager.instance.Ball.GetComponent<BallControl> ().IsClickAble = true;
	}

	void Update () {

		if(!IsPerfect){
			// IsPerfect blocks a second PerfectGame while its move runs; SetPerfectGameF clears
			// it.
			if (LineList [0].transform.position.y > 11.5 && IsStart) {
				IsPerfect = true;
				PerfectGame ();
			}
		}
	}
		
	void initLine(){
		y = 0.661f + (blockY * (7 - StartDownLineNum));
		for (int i = 0; i <= LineNum - 1; i++) {
			LineList.Add (Instantiate (Line [i % 2], new Vector3 (0, y, 0), Quaternion.identity));
			LineList[i].transform.parent = gameObject.transform;
			y += blockY;
			ScoreRank.instance.Rank++;
		}
	}

	public void destroyLine(){
		LineList [0].GetComponent<BlockControl> ().DestroyLine ();
		// Moves the lowest line just above the top one (index LineNum - 1), then rotates it to the
		// list end so index 0 is again the lowest.
		LineList [0].transform.position = new Vector3 (LineList [0].transform.position.x,LineList [LineNum - 1].transform.position.y + blockY ,LineList [0].transform.position.z);
		LineList.Add (LineList [0]);
		LineList.RemoveAt (0);
		ScoreRank.instance.Rank++;
		// Past MaxLineSpeed_M the step switches to plusLineSpeed_M; speed grows by the step until
		// it reaches MaxLineSpeed and is clamped there.
		if (LineSpeed > MaxLineSpeed_M) {
			plusLineSpeed = plusLineSpeed_M;
		}
		if (LineSpeed < MaxLineSpeed) {
			LineSpeed += plusLineSpeed;
		}else {
			LineSpeed = MaxLineSpeed;
		}
	}

	public void DownLine(){
		Hashtable DownLineTable = new Hashtable();
		DownLineTable.Add ("y", -blockY);
		DownLineTable.Add ("speed", 3f);
		DownLineTable.Add ("easetype", iTween.EaseType.easeInOutBack);

		iTween.MoveBy (gameObject, DownLineTable);
	}

	public void PerfectGame(){
		GooglePlayManager.instance.Unlock_perfect_perfect_perfect (1);
		SetOneBlockColor_ToNowColor ();
		ObjetManager.instance.BallManager.SendMessage ("NewBall",ColorManager.NowColor);
		ObjetManager.instance.GameManager.GetComponent<UIManager>().PerfectGame();
		ObjetManager.instance.Ball.GetComponent<BallControl> ().IsClickAble = false;
		ScoreRank.instance.isHPCanDown = false;
		SoundManager.instance.PlayPerfectSound ();
		Hashtable PerfectDownLineTable = new Hashtable();
		PerfectDownLineTable.Add ("delay", 1.5);
		PerfectDownLineTable.Add ("y", PecfectDownLineNum * -blockY);
		PerfectDownLineTable.Add ("speed", 10f);
		PerfectDownLineTable.Add ("easetype", iTween.EaseType.easeInOutBack);
		PerfectDownLineTable.Add ("oncomplete", "SetPerfectGameF");

		iTween.MoveBy (gameObject, PerfectDownLineTable);
		ScoreRank.instance.Score += ScoreRank.instance.PerfectScore * ScoreRank.instance.BonusMult;
		ScoreRank.instance.PlusBonusHP (10);

		ScoreRank.instance.BonusControl ();
	}

	public void SetPerfectGameF(){
		IsPerfect = false;
		ScoreRank.instance.isHPCanDown = true;
		ObjetManager.instance.Ball.GetComponent<BallControl> ().IsClickAble = true;
	}

	void SetOneBlockColor_ToNowColor(){
		LineList[0].GetComponent<BlockControl> ().BlockLine[0].GetComponent<SampleBlockColor>().SetBlockColor();
	}
}

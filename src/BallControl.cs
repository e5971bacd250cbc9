/*
 * Holds one flag, IsClickAble, which GameMaster.ContinueGame sets to true.
 */
using UnityEngine;

public class BallControl : MonoBehaviour {

	public bool IsClickAble;
}
